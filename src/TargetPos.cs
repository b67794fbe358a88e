using UnityEngine;
using DG.Tweening;

public class TargetPos : MonoBehaviour
{

    public GameObject Target;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the target position every frame; rotation is not followed.
        transform.position = Target.transform.position;
    }
}
