/*
 * Each frame, casts an unlimited-range ray backward from this object along its local negative
 * forward axis. It logs the name of the collider it hits, or a miss message, and draws colored
 * debug lines along the ray.
 */
using UnityEngine;

public class testingcamera : MonoBehaviour
{
    public GameObject player;

    // Update is called once per frame
    void Update()
    {


        Debug.DrawRay(transform.position, transform.TransformDirection(-Vector3.forward) * 100, Color.red);

        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.TransformDirection(-Vector3.forward), out hit, Mathf.Infinity))
        {
            // The yellow line ends exactly at the hit point, hit.distance units along the ray.
            Debug.DrawRay(transform.position, transform.TransformDirection(-Vector3.forward) * hit.distance, Color.yellow);

            Debug.Log(hit.collider.name);
        }

        else
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(-Vector3.forward) * 1000, Color.white);
            Debug.Log("Did not Hit");
        }
    }
}
