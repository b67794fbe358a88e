using UnityEngine;
using DG.Tweening;

/// <summary>
/// Only holds a Target reference; it has no behaviour of its own.
/// </summary>
public class ZombieAttack : MonoBehaviour
{
    public GameObject Target;
    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
