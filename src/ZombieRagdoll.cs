using UnityEngine;

public class ZombieRagdoll : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removes the ragdoll 100 seconds after it starts.
        Invoke("DestroyFunc",100);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DestroyFunc()
    {
        Destroy(gameObject);
    }
}
