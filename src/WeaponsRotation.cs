using UnityEngine;
using DG.Tweening;

public class WeaponsRotation : MonoBehaviour
{
    public bool Buy;

    // Start is called before the first frame update
    void Start()
    {
  
    }

    // Update is called once per frame
    void Update()
    {
        // Spins 20 degrees per second about the negative world Y axis, independent of frame rate.
        transform.Rotate(-Vector3.up * Time.deltaTime * 20);


    }
}
