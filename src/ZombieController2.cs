/*
 * Moves a zombie by animator index and NavMeshAgent speed, only while ZombieEatingMode is on. A
 * seated zombie plays index 7 at speed 0, and ZombieMoveTowards plays index 5 at speed 5.
 */
using UnityEngine;
using UnityEngine.AI;

public class ZombieController2 : MonoBehaviour
{

    public bool ZombieEatingMode;
    public bool ZombieMoveTowards;
    public bool sit;

    public GameObject ZombieType;
    public int AnimationIndex = 1;

    Animator ZombieAnimatorController;
    NavMeshAgent ZombieAgent;

    public GameObject Target;



    // Start is called before the first frame update
    void Start()
    {
        ZombieType = this.gameObject;
        ZombieAnimatorController = ZombieType.GetComponent<Animator>();
        ZombieAgent = ZombieType.GetComponent<NavMeshAgent>();

        if (ZombieEatingMode == true)
        {
            sit = true;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (ZombieEatingMode == true)
        {
            if (sit == true)
            {

                AnimationIndex = 7;
                ZombieAgent.speed = 0;
                ZombieMovement(AnimationIndex);
            }



            // Checked after sit, so when both are true the move settings win for that frame.
            if (ZombieMoveTowards == true)
            {
                AnimationIndex = 5;

                ZombieAgent.speed = 5;
                ZombieMovement(AnimationIndex);
            }

        }



    }

    /// <summary>
    /// Sets the animation and sets the destination to Target's current position on every call, even
    /// at speed 0.
    /// </summary>
    public void ZombieMovement(int index)
    {


        ZombieAnimatorController.SetInteger("ZombieParameter", index);
        ZombieAgent.SetDestination(Target.transform.position);
    }
}
