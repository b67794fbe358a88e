using UnityEngine;
using DG.Tweening;

public class MuzzleFlashRotation : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
    {
        // Random roll of the flash about its local Z axis; the int overload of Random.Range
        // excludes 360, so the angle is 200 to 359 degrees.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Random.Range(200,360));
    }

    // Update is called once per frame
    void Update()
    {
        // Picks a new X and Y scale every frame so the flash flickers; Z keeps its current value.
        transform.localScale = new Vector3(Random.Range(0.27f, 0.4f), Random.Range(0.27f, 0.5f), transform.localScale.z);
    
}
}
