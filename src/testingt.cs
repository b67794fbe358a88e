using UnityEngine;

public class testingt : MonoBehaviour
{
    public GameObject Target;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves at most 0.2 units per frame, so speed depends on frame rate.
        transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, .2f);

        transform.LookAt(Target.transform.position);
    }
}
