/*
 * Holds a soldier in its idle pose. Each frame it measures the distance to Player and, while Idle
 * is true, sets SoldierAnimIndex to 1 and stops the NavMeshAgent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;


public class SoldierSimpleController : MonoBehaviour
{

    public bool IdlePointing, StandingFire;



    public GameObject Player;
    public float SoldierDistanceFromPlayer;

    [HideInInspector]
    public Animator SoldierAnim;
    NavMeshAgent SoldierNavMeshAgent;

    public bool Idle = true;

    // Start is called before the first frame update
    void Start()
    {
        // Keeps an animator assigned from outside and looks one up only when none is set.
        if (SoldierAnim == null)
        {
            SoldierAnim = GetComponent<Animator>();
        }
        SoldierNavMeshAgent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {

        SoldierDistanceFromPlayer = Vector3.Distance(transform.position, Player.transform.position);

        if (Idle == true)
        {
            Idlefunc();

        }
    }


    public void Idlefunc()
    {
        SoldierAnim.SetInteger("SoldierAnimIndex", 1);



        SoldierNavMeshAgent.isStopped = true;
    }

}
