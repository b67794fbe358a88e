using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class ZombieMovement : MonoBehaviour
{

    public GameObject FpsPlayerObj;
    public Transform Zombie;

    public Transform ZombieRagdoll;

    private Animator ZombieAnimatorController;

    public GameObject Target;

    private NavMeshAgent ZombieAgent;

    public float DamageToPlayer = 1f;
    private int AnimationIndex;

    public GameObject player;

    public bool hitMarkerState;
    private Transform mainCamTransform;
    // Start is called before the first frame update
    void Start()
    {

        ZombieAgent = Zombie.GetComponent<NavMeshAgent>();
        ZombieAnimatorController = Zombie.GetComponent<Animator>();
        ZombieAnimatorController.SetInteger("Zombie1Animations", 0);
        ZombieMovementFunc(AnimationIndex);

        mainCamTransform = Camera.main.transform;
    }

    // Update is called once per frame
    void Update()
    {

        // Applies the index chosen in the previous Update, so animation changes take effect one
        // frame later.
        ZombieMovementFunc(AnimationIndex);

        // At 2 units or more the agent walks: idle (0) becomes 1, and attack (4) becomes 7.
        if (Vector3.Distance(transform.position, Target.transform.position) >= 2)
        {
            ZombieAgent.isStopped = false;

            if (ZombieAnimatorController.GetInteger("Zombie1Animations")==0)
            {
                AnimationIndex = 1;
            }

            if (ZombieAnimatorController.GetInteger("Zombie1Animations") == 4)
            {
                AnimationIndex = 7;
            }
            ZombieAgent.speed = 1;

            GetComponent<Rigidbody>().isKinematic = false;
        }

        // Within 2 units it stops, freezes the Rigidbody and switches state 1 or 7 to attack (4).
        if (Vector3.Distance(transform.position, Target.transform.position) < 2)
        {
            if (ZombieAnimatorController.GetInteger("Zombie1Animations") == 1)
            {
                AnimationIndex = 4;
            }

            if (ZombieAnimatorController.GetInteger("Zombie1Animations") == 7)
            {
                AnimationIndex = 4;
            }
            ZombieAgent.isStopped = true;

            GetComponent<Rigidbody>().isKinematic = true;

            ZombieAgent.speed = 0;

            // Range(0, 8) gives 0 to 7, so only 6 or 7 deal damage: one frame in four. Each hit
            // is scaled by the frame time, as at 30 frames a second, so the damage a second does not
            // depend on the frame rate.
            int RandomDamageToPlayer = Random.Range(0, 8);

            if (RandomDamageToPlayer > 5)
            {
                FpsPlayerObj.GetComponent<FPSPlayer>().ApplyDamage(DamageToPlayer * Time.deltaTime * 30, Zombie, false);
            }
        }
    }

    /// <summary>
    /// Re-targets the agent on every call, so it follows a moving Target.
    /// </summary>
    public void ZombieMovementFunc(int AnimationNo)
    {
        ZombieAnimatorController.SetInteger("Zombie1Animations", AnimationNo);
        ZombieAgent.SetDestination(Target.transform.position);
    }
}
