using UnityEngine;
using DG.Tweening;

/// <summary>
/// Reads the movement axes but never applies them to the Rigidbody.
/// </summary>
public class PlayerController : MonoBehaviour
{
    private Rigidbody RB;

    public float moveSpeed = 5f;

    // Start is called before the first frame update
    void Start()
    {
        // Start assumes a Rigidbody on the same object; without one, RB stays null.
        RB = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        float xaxis = Input.GetAxis("Horizontal");
        float zaxis = Input.GetAxis("Vertical");

        // The built vector is never used, so the input does not move the player yet.
        Vector3 moveHorizontal = new Vector3(xaxis, 0.0f, zaxis);


    }
}
