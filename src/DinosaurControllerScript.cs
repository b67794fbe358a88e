/*
 * Drives one dinosaur's movement, animation and bite damage each frame through a NavMeshAgent and
 * the Animator integer DinoMovement, which the code sets to values from 1 to 5. Mode flags (Idle,
 * the patrol and direct-attack flags, bite, hit and die) select what each step does, and most
 * steps clear the other flags when they set one. Update measures the distance to Target, reacts to
 * the player leaving range, chases or bites by distance, applies the current mode, and lets a
 * pending hit reaction override it. CharacterDamage starts hit reactions by setting hit and delay,
 * and ends the creature through DieFunc.
 */
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class DinosaurControllerScript : MonoBehaviour
{
    public enum EnemyAnimationAfterPlayerFar { petrollingwalk, petrollingrun, directattackwalk, directattackrun, idle, bite };

    public bool petrollingwalk;
    public bool petrollingrun;
    public bool bite;
    public bool die;
    public float runspeed=5;
    public float walkspeed=3.5f;
    [HideInInspector]
    public bool hit;
    [Header("Dinosaur All Actions.Select any One")]
    [Space(10)]
    public bool Idle=true;
    public bool directattackwalk;
    public bool directattackrun;
    public float PlayerDamage = 10;
    [HideInInspector]
    public int AnimationIndex=1;
    /// <summary>
    /// These distances are compared with PlayerDistance. Beyond PlayerFarDist the far-action switch
    /// fires, below EnemyMoveToPlayerDist the dinosaur chases at run speed, and below
    /// BiteToPlayerDist it stops and bites.
    /// </summary>
    public float PlayerFarDist=150;
    public float EnemyMoveToPlayerDist=50;
    public float BiteToPlayerDist=10;
    private Animator DinoAnimController;
    public GameObject Target;
    public GameObject FPSPlayer;
    public PathManager[] WaypointsContainer;
    public int WaypointsContainerIndex;
    [HideInInspector]
    public int w;
    [HideInInspector]
    public float PlayerDistance;
    private NavMeshAgent DinoNaveMeshAgent;
    [HideInInspector]
    public string EnemyActionAfterPlayerRunFar = "directattack";
    [HideInInspector]
    public bool PlayerRunFar;
    [HideInInspector]
    public float delay = 0.8f;
    [HideInInspector]
    public float delay1;
    public float delayForPathChange=20;
    /// <summary>
    /// Counts down between bites. A bite lands when it falls below 0.1, and it is then reset to
    /// 1.2, which gives about 1.1 s between bites.
    /// </summary>
    [HideInInspector]
    public float Healthdelay = 1.2f;
    public float DeathDuration=20;
    public int CoinsPerHead=15;
    /// <summary>
    /// Dinosounds must hold at least four clips, because indexes 0, 2 and 3 are played.
    /// </summary>
    public AudioClip[] Dinosounds;
    public AudioSource[] DinoAudioSource;

    public EnemyAnimationAfterPlayerFar EnemyAnimationwhenPlayerFar;

    void Start()
    {
        InitializerFunc();
    }

    void Update()
    {
        // Once die is set, nothing here runs, so a dead dinosaur stops moving, biting and reacting
        // to hits.
        if (!die)
        {
            EnemyAnimationwhenPlayerFarFunc(EnemyAnimationwhenPlayerFar);
            PlayerDistance = Vector3.Distance(transform.position, Target.transform.position);
            CheckPlayerRunFarFunc();
            delay1 -= Time.deltaTime;
            EnemyMovetowardsPlayer();
            EnemyPetrollignOrDirectAttacking();
            // Runs last so that, during a hit reaction, its zero speed and index 4 override
            // whatever the earlier steps set this frame.
            EnemyHitFunc();
        }
    }

    public void EnemyAnimationwhenPlayerFarFunc(EnemyAnimationAfterPlayerFar farAnimation)
    {
        if (farAnimation == EnemyAnimationAfterPlayerFar.directattackrun)
        {
            EnemyActionAfterPlayerRunFar = "directattackrun";
        }

        if (farAnimation == EnemyAnimationAfterPlayerFar.directattackwalk)
        {
            EnemyActionAfterPlayerRunFar = "directattackwalk";
        }

        if (farAnimation == EnemyAnimationAfterPlayerFar.petrollingwalk)
        {
            EnemyActionAfterPlayerRunFar = "petrollingwalk";
        }

        if (farAnimation == EnemyAnimationAfterPlayerFar.petrollingrun)
        {
            EnemyActionAfterPlayerRunFar = "petrollingrun";
        }

        if (farAnimation == EnemyAnimationAfterPlayerFar.idle)
        {
            EnemyActionAfterPlayerRunFar = "idle";
        }

        if (farAnimation == EnemyAnimationAfterPlayerFar.bite)
        {
            EnemyActionAfterPlayerRunFar = "bite";
        }
    }

    public void DinoAnimationFunc(int Index)
    {
        DinoAnimController.SetInteger("DinoMovement", Index);
    }

    /// <summary>
    /// Traced with the defaults: at distance 8 (under 10) the dinosaur faces Target, stops and
    /// bites. At 30 (under 50) it switches to a run chase, whose speed and destination
    /// EnemyPetrollignOrDirectAttacking applies. At 70 it keeps its current mode.
    /// </summary>
    public void EnemyMovetowardsPlayer()
    {
        if (PlayerDistance < BiteToPlayerDist)
        {
            Healthdelay -= Time.deltaTime;
            transform.LookAt(Target.transform.position);
            bite = true;
            Idle = false;
            directattackwalk = false;
            petrollingrun = false;
            petrollingwalk = false;
            directattackrun = false;
            directattackwalk = false;
            AnimationIndex = 4;
            DinoNaveMeshAgent.speed = 0f;
            DinoAnimationFunc(AnimationIndex);
            if (Healthdelay < 0.1f)
            {
                DecreasePlayerHealthFunc();
                Healthdelay = 1.2f;
            }
        }
        else if (PlayerDistance < EnemyMoveToPlayerDist)
        {
            AnimationIndex = 3;
            bite = false;
            Idle = false;
            directattackwalk = false;
            petrollingrun = false;
            petrollingwalk = false;
            directattackrun = true;
        }
    }

    /// <summary>
    /// Only the outward crossing of PlayerFarDist acts. The first frame at or beyond 150 clears all
    /// flags and applies the configured far action, and the latch resets once the player is back
    /// inside.
    /// </summary>
    public void CheckPlayerRunFarFunc()
    {
        if (PlayerDistance >= PlayerFarDist && !PlayerRunFar)
        {
            PlayerRunFar = true;
            Idle = false;
            bite = false;
            petrollingrun = false;
            petrollingwalk = false;
            directattackrun = false;
            directattackwalk = false;

            if (EnemyActionAfterPlayerRunFar == "directattackrun")
            {
                directattackrun = true;
                AnimationIndex = 3;
                DinoAnimationFunc(AnimationIndex);
            }
            else if (EnemyActionAfterPlayerRunFar == "directattackwalk")
            {
                directattackwalk = true;
                AnimationIndex = 2;
                DinoAnimationFunc(AnimationIndex);
            }
            else if (EnemyActionAfterPlayerRunFar == "petrollingwalk")
            {
                petrollingwalk = true;
                AnimationIndex = 2;
                DinoAnimationFunc(AnimationIndex);
            }
            else if (EnemyActionAfterPlayerRunFar == "petrollingrun")
            {
                petrollingrun = true;
                AnimationIndex = 3;
                DinoAnimationFunc(AnimationIndex);
            }
            else if (EnemyActionAfterPlayerRunFar == "idle")
            {
                Idle = true;
                AnimationIndex = 1;
                DinoNaveMeshAgent.speed = 0f;
                DinoAnimationFunc(AnimationIndex);
            }
            else if (EnemyActionAfterPlayerRunFar == "bite")
            {
                bite = true;
                AnimationIndex = 4;
                DinoNaveMeshAgent.speed = 0f;
                DinoAnimationFunc(AnimationIndex);
            }
        }
        if (PlayerDistance < PlayerFarDist && PlayerRunFar)
        {
            PlayerRunFar = false;
        }
    }

    /// <summary>
    /// Patrol modes choose a new path only when delay1 has run out, then wait delayForPathChange
    /// seconds (20 by default). Direct-attack modes set the speed and retarget Target every frame.
    /// </summary>
    public void EnemyPetrollignOrDirectAttacking()
    {
        if (petrollingwalk && delay1 <= 0)
        {
            // Integer Random.RandomRange(0, 2) yields 0 or 1, so only the first two
            // WaypointsContainer entries are ever chosen, and the array needs at least two.
            WaypointsContainerIndex = Random.RandomRange(0, 2);
            PathChangeFunc();
            DinoNaveMeshAgent.speed = walkspeed;
            delay1 = delayForPathChange;
        }

        if (petrollingrun && delay1 <= 0)
        {
            WaypointsContainerIndex = Random.RandomRange(0, 2);
            PathChangeFunc();
            DinoNaveMeshAgent.speed = runspeed;
            delay1 = delayForPathChange;
        }

        if (directattackwalk)
        {
            DinoNaveMeshAgent.speed = walkspeed;
            DinoAnimationFunc(AnimationIndex);
            DinoNaveMeshAgent.SetDestination(Target.transform.position);
        }

        if (directattackrun)
        {
            DinoNaveMeshAgent.speed = runspeed;
            DinoAnimationFunc(AnimationIndex);
            DinoNaveMeshAgent.SetDestination(Target.transform.position);
        }
    }

    /// <summary>
    /// Caches the Animator and NavMeshAgent that the other methods use, then maps the inspector
    /// flags to an animation index. The flags are tested in order and later ones win: with Idle and
    /// directattackwalk both ticked, the index ends at 2.
    /// </summary>
    public void InitializerFunc()
    {
        DinoAnimController = GetComponent<Animator>();
        DinoNaveMeshAgent = GetComponent<NavMeshAgent>();

        if (Idle)
        {
            AnimationIndex = 1;
        }

        if (petrollingwalk)
        {
            AnimationIndex = 2;
        }

        if (petrollingrun)
        {
            AnimationIndex = 3;
        }

        if (bite)
        {
            AnimationIndex = 4;
            DinoNaveMeshAgent.speed = 0f;
        }

        if (die)
        {
            DieFunc();
        }

        if (hit)
        {
            AnimationIndex = 4;
            hit = true;
            delay = 0.8f;
        }

        if (directattackrun)
        {
            AnimationIndex = 3;
        }

        if (directattackwalk)
        {
            AnimationIndex = 2;
        }

        DinoAnimationFunc(AnimationIndex);
    }

    /// <summary>
    /// Sets die first, which stops Update. It then adds CoinsPerHead to the player's coins, saves
    /// them to PlayerPrefs and refreshes the coin text. Finally it plays the death animation (index
    /// 5) and clip 2, disables the BoxCollider, and destroys the object after DeathDuration
    /// seconds.
    /// </summary>
    public void DieFunc()
    {
        die = true;
        if (die)
        {
            FPSPlayer.GetComponent<FPSPlayer>().PlayerCoins += CoinsPerHead;
            PlayerPrefs.SetInt("PlayerCoins", FPSPlayer.GetComponent<FPSPlayer>().PlayerCoins);
            FPSPlayer.GetComponent<FPSPlayer>().CoinsTextFunc();
            AnimationIndex = 5;
            DinoNaveMeshAgent.speed = 0f;
            DinoAnimationFunc(AnimationIndex);
            Destroy(gameObject, DeathDuration);
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<AudioSource>().PlayOneShot(Dinosounds[2], 1.0f);
        }
    }

    /// <summary>
    /// Holds the dinosaur at zero speed while delay counts down from 0.8. Once delay is below 0.2
    /// (about 0.6 s, roughly 36 frames at 60 fps), it resumes biting if within BiteToPlayerDist,
    /// otherwise runs at the player, and then clears hit. Setting hit and delay again mid-reaction
    /// restarts the reaction, and resetting Healthdelay postpones the next bite.
    /// </summary>
    public void EnemyHitFunc()
    {
        if (hit && delay >= 0)
        {
            // The hurt sound plays once, on the reaction's first frame. Integer Random.Range(3, 4)
            // always returns 3.
            if (delay >= 0.8f)
                GetComponent<AudioSource>().PlayOneShot(Dinosounds[Random.Range(3, 4)], 0.04f);
            delay -= Time.deltaTime;
            bite = false;
            Idle = false;
            directattackwalk = false;
            petrollingrun = false;
            petrollingwalk = false;
            directattackrun = false;
            directattackwalk = false;
            AnimationIndex = 4;
            DinoNaveMeshAgent.speed = 0f;
            DinoAnimationFunc(AnimationIndex);
            Healthdelay = 1.2f;
            if (delay < 0.2f)
            {
                if (PlayerDistance < BiteToPlayerDist)
                {
                    bite = true;
                    AnimationIndex = 4;
                    DinoNaveMeshAgent.speed = 0f;
                    DinoAnimationFunc(AnimationIndex);
                }
                else
                {
                    directattackrun = true;
                    AnimationIndex = 3;
                    DinoNaveMeshAgent.speed = runspeed;
                    DinoAnimationFunc(AnimationIndex);
                }

                hit = false;
                delay = 0;
            }
        }
    }

    public void PathChangeFunc()
    {
        // Hands the chosen PathManager to the navMove component, after setting its onStart and
        // moveToPath flags.
        GetComponent<navMove>().onStart = true;
        GetComponent<navMove>().moveToPath = true;
        GetComponent<navMove>().SetPath(WaypointsContainer[WaypointsContainerIndex]);
    }

    public void DecreasePlayerHealthFunc()
    {
        // Integer Random.Range(0, 1) returns 0, so each bite plays the first clip.
        FPSPlayer.GetComponent<FPSPlayer>().ApplyDamage(PlayerDamage, transform, false);
        GetComponent<AudioSource>().PlayOneShot(Dinosounds[Random.Range(0, 1)], 0.4f);
    }

}
