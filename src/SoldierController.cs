/*
 * Drives an enemy soldier each frame from its distance to Target. Update counts down shared
 * timers, refreshes the ray-hit tag, shows the muzzle flash while its timer is positive, then
 * either runs the death path or picks a behaviour. Each behaviour method sets the Animator's
 * SoldierAnimIndex integer and starts or stops the navMove component and the NavMeshAgent
 * together, so the two stay in step. Inspector flags set the starting behaviour through
 * AllSoldierConditions. Once the player comes within NearDistanceFromePlayer those flags are
 * cleared, and random choices by distance band take over, each held for 10 seconds. Moving attacks
 * and patrols pick a path index, and PathChangeFunc applies it half a second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;
using SWS;
using DG.Tweening;

public class SoldierController : MonoBehaviour
{
    /// <summary>
    /// Inspector flags for the starting behaviour. AllSoldierConditions re-applies every true flag
    /// each frame, and FalseAllConditionsBooleansFunc clears all of them except SoldierNotMove and
    /// Death. The random near and far choices in Update run only while every cleared flag, and
    /// Idle, is false.
    /// </summary>
    public bool IdlePointingStanding,
      SoldierNotMove, //if not moded then attacking with standing

          PetrolingWalk,
          PetrolingRun,
          PetrolingFireStanding,
          PetrolingFireRunning,
          PetrolingFireWalking,
          PetrolingFireSiting,
          PetrolingFireLying,
          ButtKick,
          ReloadStanding, AttackWalk, AttackRun, FireStandingAttack, FireRunningAttack, FireWalkingAttack, FireSitingAttack, FireLyingAttack, Death;


    /// <summary>
    /// Raised from outside this class. Update plays the hurt animation while SoldierHurtDelay is
    /// above 0 and ends the hurt once it falls below 0.25, so a delay of 1 gives about 0.75 seconds
    /// of hurt.
    /// </summary>
    [HideInInspector]
    public bool SoldierHurt;
    [HideInInspector]
    public float SoldierHurtDelay;


    /// <summary>
    /// Amount passed to FPSPlayer.ApplyDamage on each hit. Every caller waits for
    /// DelayPlayerHealthDecrease and then resets it to 1, so with 2 the player loses at most about
    /// 2 per second.
    /// </summary>
    public float DamageToPlayer = 2f;
    [HideInInspector]
    public float i = 10f;

    /// <summary>
    /// Animation index from before the hurt animation (12), used to decide whether navigation
    /// resumes after the hurt.
    /// </summary>
    [HideInInspector]
    public int SaveCurrentAnimIndex;

    public GameObject FpsPlayerObj, RaycastObject, Target;
    /// <summary>
    /// Tag of the last collider hit by RaycastFunc; firing damages the player only when it equals
    /// PlayerDamagTag.
    /// </summary>
    string HitObject;

    /// <summary>
    /// Distance bands measured in Update: below ButtkickDistance the soldier kicks, between it and
    /// NearDistanceFromePlayer it picks near attacks, and between that and FarDistanceFromePlayer
    /// it picks far patterns. With the defaults, at 10 units a near attack is chosen, at 17 a far
    /// pattern, and at 25 no new choice is made and the last behaviour continues.
    /// </summary>
    public float ButtkickDistance = 5f, NearDistanceFromePlayer = 15f, FarDistanceFromePlayer = 20f;

    /// <summary>
    /// Index into WaypointsContainer that PathChangeFunc applies; attack methods set 0 and patrols
    /// pick from 1 upward.
    /// </summary>
    public int WaypointsContainerIndex = 1;


    [HideInInspector]
    public Animator SoldierAnim;
    NavMeshAgent SoldierNavMeshAgent;
    navMove navMoveObj;

    /// <summary>
    /// Paths for navMove. Entry 0 is the one attack methods follow toward the player, and the rest
    /// are patrol routes.
    /// </summary>
    public PathManager[] WaypointsContainer;


    public float RuningSpeed = 8f, WalkingSpeed = 2f;


    /// <summary>
    /// SoldierDistanceFromPlayer is refreshed each frame from Target. The delays fall by
    /// Time.deltaTime every frame, and an action is allowed once its delay is at or below zero,
    /// which then sets it again: 10 seconds for DelayNear and DelayFar, 1 second for
    /// DelayPlayerHealthDecrease.
    /// </summary>
    [HideInInspector]
    public float SoldierDistanceFromPlayer, DelayNear, DelayFar, DelayPlayerHealthDecrease;

    /// <summary>
    /// Starts true, which keeps the random near and far choices blocked until
    /// FalseAllConditionsBooleansFunc clears it.
    /// </summary>
    public bool Idle = true;
    /// <summary>
    /// Shots pick Random.Range(0, 5), so this needs at least five clips.
    /// </summary>
    public AudioClip[] SoldierAudioClip;

    public GameObject MuzzleFlash;
    /// <summary>
    /// Seconds the muzzle flash stays visible. Update shows the flash while this is above zero, and
    /// firing methods set it to 0.3.
    /// </summary>
    public float MuzzleFlashDelay;
    public Camera SoldierCamera;

    void Start()
    {
        StartFunc();
    }

    // Update is called once per frame
    void Update()
    {
        DelayNear -= Time.deltaTime;
        DelayFar -= Time.deltaTime;

        SoldierHurtDelay -= Time.deltaTime;

        DelayPlayerHealthDecrease -= Time.deltaTime;


        // Runs before the decisions below so HitObject reflects this frame's aim.
        RaycastFunc();

        MuzzleFlashDelay -= Time.deltaTime;

        if (MuzzleFlashDelay > 0)
        {
            MuzzleFlash.SetActive(true);
        }
        else
        {
            MuzzleFlash.SetActive(false);
        }



        SoldierDistanceFromPlayer = Vector3.Distance(transform.position, Target.transform.position);

        // Checked before any behaviour so a dead soldier never picks a new action.
        if (GetComponent<CharacterDamage>().hitPoints <= 0)
        {
            Deathfunc();
        }
        else
        {
            // Re-applies inspector flags first. When the player is within NearDistanceFromePlayer
            // they are cleared right after, so from then on only the random choices below drive
            // the soldier.
            AllSoldierConditions();

            if (SoldierDistanceFromPlayer <= NearDistanceFromePlayer)
            {
                FalseAllConditionsBooleansFunc();
            }

            // Hurt freezes the soldier on animation 12 and clears the flags, so
            // AllSoldierConditions does not override it on later frames.
            if (SoldierHurt && SoldierHurtDelay > 0)
            {
                // Skipping index 12 keeps the pre-hurt animation saved, instead of the hurt
                // animation itself, on later frames of the same hurt.
                if (SoldierAnim.GetInteger("SoldierAnimIndex") != 12)
                {
                    SaveCurrentAnimIndex = SoldierAnim.GetInteger("SoldierAnimIndex");
                }

                FalseAllConditionsBooleansFunc();

                GetComponent<navMove>().enabled = false;
                SoldierNavMeshAgent.isStopped = true;
                SoldierAnim.SetInteger("SoldierAnimIndex", 12);

                // Outside the near band the hurt ends with a charge. DelayFar is set to 1000 so
                // far patterns are not chosen again until the near band, the kick or a near-band
                // hurt zeroes it.
                if (SoldierDistanceFromPlayer > NearDistanceFromePlayer)
                {

                    if (SoldierHurtDelay < 0.25f)
                    {
                        DelayFar = 1000;
                        DelayNear = 0;
                        SoldierHurt = false;
                        // Setting -2 keeps the delay below zero, so the hurt block is skipped
                        // until SoldierHurtDelay is raised again.
                        SoldierHurtDelay = -2f;
                        GetComponent<navMove>().enabled = true;
                        SoldierNavMeshAgent.isStopped = false;

                        if (SoldierNotMove == false)
                        {
                            AttackRunfunc();
                        }
                        else
                        {
                            FireStandingAttackfunc();
                        }
                    }

                }

                else
                {
                    // Inside the near band the hurt ends by zeroing both choice timers, so a new
                    // choice can follow at once, and by holding player damage back for 1 second.
                    if (SoldierHurtDelay < 0.25f)
                    {
                        DelayPlayerHealthDecrease = 1;

                        SoldierHurt = false;
                        SoldierHurtDelay = -2f;


                        DelayFar = 0;
                        DelayNear = 0;

                        // Indices 7, 9 and 11 are the lying, standing and sitting fire animations,
                        // whose methods stop navigation, so in those cases the soldier stays put
                        // after the hurt.
                        if (SaveCurrentAnimIndex == 7 || SaveCurrentAnimIndex == 9 || SaveCurrentAnimIndex == 11)
                        {

                        }
                        else
                        {
                            GetComponent<navMove>().enabled = true;
                            SoldierNavMeshAgent.isStopped = false;
                        }




                    }
                }
            }


            // Kick range: ButtKickfunc stops movement, the flash is hidden and both choice timers
            // are zeroed, so a new choice follows as soon as the player backs off.
            if (SoldierDistanceFromPlayer < ButtkickDistance && SoldierHurt == false)
            {
                ButtKickfunc();

                DelayFar = 0;
                DelayNear = 0;

                transform.LookAt(Target.transform);

                MuzzleFlashDelay = 0;
                MuzzleFlash.SetActive(false);

                // Kick damage shares the 1 second cooldown with shooting.
                if (DelayPlayerHealthDecrease <= 0f)
                {
                    DecreasePlayerHealth();
                    DelayPlayerHealthDecrease = 1;
                }

            }


            // Near band. It runs only while the soldier is not hurt and every behaviour flag and
            // Idle are false; Update has already cleared them because the distance is within
            // NearDistanceFromePlayer.
            if (SoldierDistanceFromPlayer > ButtkickDistance && SoldierDistanceFromPlayer < NearDistanceFromePlayer &&
                SoldierHurt == false && Idle == false && IdlePointingStanding == false && PetrolingWalk == false && PetrolingRun == false && PetrolingFireStanding == false &&
                PetrolingFireRunning == false && PetrolingFireWalking == false && PetrolingFireSiting == false && PetrolingFireLying == false
                 && ButtKick == false && ReloadStanding == false && AttackWalk == false && AttackRun == false && FireStandingAttack == false && FireRunningAttack == false
                 && FireWalkingAttack == false && FireSitingAttack == false && FireLyingAttack == false)
            {
                // Zeroing DelayFar lets a far pattern be chosen at once if the player moves out
                // into the far band.
                DelayFar = 0;


                // Random.Range with ints excludes the upper bound, giving 2 to 6. SoldierNotMove
                // forces 3, the standing fire attack.
                int RandomIndexNumber = Random.Range(2, 7);
                if (SoldierNotMove == true)
                {
                    RandomIndexNumber = 3;
                }

                // Faces the player every frame in this band, also between choices.
                transform.LookAt(Target.transform);


                if (RandomIndexNumber == 1 && DelayNear <= 0)
                {
                    DelayNear = 10;
                    GetComponent<navMove>().enabled = true;
                    SoldierNavMeshAgent.isStopped = false;
                    AttackWalkfunc();
                }



                else if (RandomIndexNumber == 2 && DelayNear <= 0)
                {
                    // Every branch sets DelayNear to 10 so the chosen attack holds for 10 seconds,
                    // and enables navMove and the agent only for the moving attacks.
                    DelayNear = 10;
                    GetComponent<navMove>().enabled = true;
                    SoldierNavMeshAgent.isStopped = false;

                    AttackRunfunc();
                }




                else if (RandomIndexNumber == 3 && DelayNear <= 0)
                {
                    DelayNear = 10;
                    GetComponent<navMove>().enabled = false;
                    SoldierNavMeshAgent.isStopped = true;

                    FireStandingAttackfunc();

                }



                else if (RandomIndexNumber == 4 && DelayNear <= 0)
                {
                    DelayNear = 10;
                    GetComponent<navMove>().enabled = true;
                    SoldierNavMeshAgent.isStopped = false;

                    FireRunningAttackfunc();
                }



                else if (RandomIndexNumber == 5 && DelayNear <= 0)
                {
                    DelayNear = 10;
                    GetComponent<navMove>().enabled = true;
                    SoldierNavMeshAgent.isStopped = false;

                    FireWalkingAttackfunc();

                }



                else if (RandomIndexNumber == 6 && DelayNear <= 0)
                {
                    DelayNear = 10;
                    GetComponent<navMove>().enabled = false;
                    SoldierNavMeshAgent.isStopped = true;
                    FireSitingAttackfunc();

                }



                else if (RandomIndexNumber == 7 && DelayNear <= 0)
                {
                    DelayNear = 10;
                    GetComponent<navMove>().enabled = false;
                    SoldierNavMeshAgent.isStopped = true;
                    FireLyingAttackfunc();

                }


                // No shot damage while the walk (3) or run (4) animation is set. Other attacks
                // damage the player when the last ray hit carries PlayerDamagTag and the 1 second
                // cooldown is over.
                if (SoldierAnim.GetInteger("SoldierAnimIndex") != 3 && SoldierAnim.GetInteger("SoldierAnimIndex") != 4)
                {
                    if (DelayPlayerHealthDecrease <= 0f && HitObject == "PlayerDamagTag")
                    {
                        GetComponent<AudioSource>().PlayOneShot(SoldierAudioClip[Random.Range(0, 5)]);
                        DecreasePlayerHealth();
                        DelayPlayerHealthDecrease = 1;
                    }
                }

            }

            // Far band. Inspector flags are cleared only within the near band, so while any of
            // them stays true this block is skipped. DelayNear is zeroed so the near band reacts
            // at once when the player approaches.
            if (SoldierDistanceFromPlayer > NearDistanceFromePlayer && SoldierDistanceFromPlayer < FarDistanceFromePlayer
                && Idle == false && IdlePointingStanding == false && PetrolingWalk == false && PetrolingRun == false && PetrolingFireStanding == false &&
                PetrolingFireRunning == false && PetrolingFireWalking == false && PetrolingFireSiting == false && PetrolingFireLying == false
                 && ButtKick == false && ReloadStanding == false && AttackWalk == false && AttackRun == false && FireStandingAttack == false && FireRunningAttack == false
                 && FireWalkingAttack == false && FireSitingAttack == false && FireLyingAttack == false)
            {
                DelayNear = 0;

                // Values are 1 to 10; a value of 0 only comes from the SoldierNotMove override.
                int RandomIndexNumber = Random.Range(1, 11);
                if (SoldierNotMove == true)
                {
                    RandomIndexNumber = 0;
                }

                // SoldierNotMove soldiers never move here; they only turn toward the player and
                // shoot when the ray hits.
                if (RandomIndexNumber == 0)
                {
                    transform.LookAt(Target.transform);

                    if (SoldierNotMove && HitObject == "PlayerDamagTag")
                    {
                        if (DelayPlayerHealthDecrease <= 0)
                        {
                            GetComponent<AudioSource>().PlayOneShot(SoldierAudioClip[Random.Range(0, 5)]);
                            DecreasePlayerHealth();
                            DelayPlayerHealthDecrease = 1;
                        }

                    }
                }

                // Each choice holds for 10 seconds through DelayFar. Choices 1, 2, 5, 8, 9 and 10
                // stop navigation, while 3, 4, 6 and 7 pick a random patrol path and start it half
                // a second later through PathChangeFunc.
                if (RandomIndexNumber == 1 && DelayFar <= 0)
                {
                    DelayFar = 10;
                    GetComponent<navMove>().enabled = false;
                    SoldierNavMeshAgent.isStopped = true;
                    Idlefunc();
                }



                else if (RandomIndexNumber == 2 && DelayFar <= 0)
                {
                    DelayFar = 10;
                    GetComponent<navMove>().enabled = false;
                    SoldierNavMeshAgent.isStopped = true;

                    IdlePointingStandingfunc();
                }



                else if (RandomIndexNumber == 3 && DelayFar <= 0)
                {
                    DelayFar = 10;
                    // The int overload excludes the upper bound, so this uses indices 1 up to
                    // Length-1; the array needs at least two entries for a valid patrol path.
                    WaypointsContainerIndex = Random.Range(1, WaypointsContainer.Length);
                    GetComponent<navMove>().enabled = true;
                    SoldierNavMeshAgent.isStopped = false;

                    // The path is read from WaypointsContainerIndex when the call fires, so a
                    // change to the index within that half second decides which path is used.
                    Invoke("PathChangeFunc", 0.5f);
                    PetrolingWalkfunc();
                }



                else if (RandomIndexNumber == 4 && DelayFar <= 0)
                {
                    DelayFar = 10;
                    WaypointsContainerIndex = Random.Range(1, WaypointsContainer.Length);
                    GetComponent<navMove>().enabled = true;
                    SoldierNavMeshAgent.isStopped = false;

                    Invoke("PathChangeFunc", 0.5f);
                    PetrolingRunfunc();
                }



                else if (RandomIndexNumber == 5 && DelayFar <= 0)
                {
                    DelayFar = 10;
                    GetComponent<navMove>().enabled = false;
                    SoldierNavMeshAgent.isStopped = true;

                    PetrolingFireStandingfunc();

                }



                else if (RandomIndexNumber == 6 && DelayFar <= 0)
                {
                    DelayFar = 10;
                    WaypointsContainerIndex = Random.Range(1, WaypointsContainer.Length);
                    GetComponent<navMove>().enabled = true;
                    SoldierNavMeshAgent.isStopped = false;
                    Invoke("PathChangeFunc", 0.5f);

                    PetrolingFireRunningfunc();

                }



                else if (RandomIndexNumber == 7 && DelayFar <= 0)
                {
                    DelayFar = 10;
                    WaypointsContainerIndex = Random.Range(1, WaypointsContainer.Length);
                    GetComponent<navMove>().enabled = true;
                    SoldierNavMeshAgent.isStopped = false;
                    Invoke("PathChangeFunc", 0.5f);

                    PetrolingFireWalkingfunc();

                }



                else if (RandomIndexNumber == 8 && DelayFar <= 0)
                {
                    DelayFar = 10;
                    GetComponent<navMove>().enabled = false;
                    SoldierNavMeshAgent.isStopped = true;
                    PetrolingFireSitingfunc();

                }



                else if (RandomIndexNumber == 9 && DelayFar <= 0)
                {
                    DelayFar = 10;
                    GetComponent<navMove>().enabled = false;
                    SoldierNavMeshAgent.isStopped = true;

                    PetrolingFireLyingfunc();
                }



                else if (RandomIndexNumber == 10 && DelayFar <= 0)
                {
                    DelayFar = 10;
                    GetComponent<navMove>().enabled = false;
                    SoldierNavMeshAgent.isStopped = true;
                    ReloadStandingfunc();


                }


            }


        }
    }

    /// <summary>
    /// Caches the animator and agent, starts navigation, applies the inspector flags once, and
    /// plays death at once when Death is set.
    /// </summary>
    public void StartFunc()
    {
        SoldierAnim = GetComponent<Animator>();
        SoldierNavMeshAgent = GetComponent<NavMeshAgent>();
        navMoveObj = GetComponent<navMove>();
        GetComponent<navMove>().enabled = true;
        SoldierNavMeshAgent.isStopped = false;


        AllSoldierConditions();


        if (Death == true)
        {
            Deathfunc();

        }

    }

    /// <summary>
    /// Calls the method for each true flag in declaration order, so if several are set, the last
    /// one's animation index and speed win. Fire flags also face Target and damage the player under
    /// the shared cooldown. Because Update calls this every frame, firing patrol flags keep
    /// MuzzleFlashDelay at 0.3 and the flash stays on.
    /// </summary>
    public void AllSoldierConditions()
    {


        if (Idle == true)
        {
            Idlefunc();

        }

        if (IdlePointingStanding == true)
        {
            IdlePointingStandingfunc();

        }

        if (PetrolingWalk == true)
        {
            PetrolingWalkfunc();

        }




        if (PetrolingRun == true)
        {
            PetrolingRunfunc();

        }



        if (PetrolingFireStanding == true)
        {
            PetrolingFireStandingfunc();

        }



        if (PetrolingFireRunning == true)
        {
            PetrolingFireRunningfunc();

        }



        if (PetrolingFireWalking == true)
        {
            PetrolingFireWalkingfunc();

        }



        if (PetrolingFireSiting == true)
        {
            PetrolingFireSitingfunc();

        }



        if (PetrolingFireLying == true)
        {
            PetrolingFireLyingfunc();

        }


        if (AttackWalk == true)
        {
            transform.LookAt(Target.transform);


            AttackWalkfunc();

        }

        if (AttackRun == true)
        {
            transform.LookAt(Target.transform);

            AttackRunfunc();

        }


        if (ButtKick == true)
        {
            ButtKickfunc();

        }


        if (ReloadStanding == true)
        {
            ReloadStandingfunc();

        }


        if (FireStandingAttack == true)
        {
            transform.LookAt(Target.transform);

            if (DelayPlayerHealthDecrease <= 0f && HitObject == "PlayerDamagTag")
            {
                DecreasePlayerHealth();
                DelayPlayerHealthDecrease = 1;
            }

            FireStandingAttackfunc();

        }

        if (FireRunningAttack == true)
        {
            transform.LookAt(Target.transform);
            if (DelayPlayerHealthDecrease <= 0f && HitObject == "PlayerDamagTag")
            {
                DecreasePlayerHealth();
                DelayPlayerHealthDecrease = 1;
            }

            FireRunningAttackfunc();

        }


        if (FireWalkingAttack == true)
        {
            transform.LookAt(Target.transform);
            if (DelayPlayerHealthDecrease <= 0f && HitObject == "PlayerDamagTag")
            {
                DecreasePlayerHealth();
                DelayPlayerHealthDecrease = 1;
            }

            FireWalkingAttackfunc();

        }


        if (FireSitingAttack == true)
        {
            transform.LookAt(Target.transform);
            if (DelayPlayerHealthDecrease <= 0f && HitObject == "PlayerDamagTag")
            {
                DecreasePlayerHealth();
                DelayPlayerHealthDecrease = 1;
            }

            FireSitingAttackfunc();

        }


        if (FireLyingAttack == true)
        {
            transform.LookAt(Target.transform);
            if (DelayPlayerHealthDecrease <= 0f && HitObject == "PlayerDamagTag")
            {
                DecreasePlayerHealth();
                DelayPlayerHealthDecrease = 1;
            }

            FireLyingAttackfunc();

        }



    }




    /// <summary>
    /// Runs through Invoke 0.5 seconds after a move choice. It re-enables navMove and the agent and
    /// gives navMove the path at WaypointsContainerIndex, which must lie inside WaypointsContainer.
    /// </summary>
    public void PathChangeFunc()
    {

        GetComponent<navMove>().enabled = true;
        SoldierNavMeshAgent.isStopped = false;

        GetComponent<navMove>().onStart = true;
        GetComponent<navMove>().moveToPath = true;
        GetComponent<navMove>().SetPath(WaypointsContainer[WaypointsContainerIndex]);

    }



    /// <summary>
    /// Stationary behaviours share one pattern: speed 0, their animation index, then navMove
    /// disabled and the agent stopped together.
    /// </summary>
    public void Idlefunc()
    {


        GetComponent<navMove>().ChangeSpeed(0);

        SoldierAnim.SetInteger("SoldierAnimIndex", 1);
        GetComponent<navMove>().enabled = false;
        SoldierNavMeshAgent.isStopped = true;
    }

    public void IdlePointingStandingfunc()
    {



        GetComponent<navMove>().ChangeSpeed(0);

        SoldierAnim.SetInteger("SoldierAnimIndex", 2);
        GetComponent<navMove>().enabled = false;
        SoldierNavMeshAgent.isStopped = true;

    }


    /// <summary>
    /// Moving behaviours change only speed and animation. Callers must enable navMove and the agent
    /// and supply a path, as Update does through PathChangeFunc.
    /// </summary>
    public void PetrolingWalkfunc()
    {
        GetComponent<navMove>().ChangeSpeed(WalkingSpeed);

        SoldierAnim.SetInteger("SoldierAnimIndex", 3);


    }

    public void PetrolingRunfunc()
    {

        GetComponent<navMove>().ChangeSpeed(RuningSpeed);

        SoldierAnim.SetInteger("SoldierAnimIndex", 4);

    }


    /// <summary>
    /// The firing patrol variants also set MuzzleFlashDelay to 0.3, so the flash shows for 0.3
    /// seconds after each call.
    /// </summary>
    public void PetrolingFireStandingfunc()
    {


        GetComponent<navMove>().ChangeSpeed(0);

        SoldierAnim.SetInteger("SoldierAnimIndex", 9);
        GetComponent<navMove>().enabled = false;
        SoldierNavMeshAgent.isStopped = true;
        MuzzleFlashDelay = 0.3f;
    }


    public void PetrolingFireRunningfunc()
    {

        GetComponent<navMove>().ChangeSpeed(RuningSpeed);

        SoldierAnim.SetInteger("SoldierAnimIndex", 8);
        MuzzleFlashDelay = 0.3f;
    }


    public void PetrolingFireWalkingfunc()
    {

        GetComponent<navMove>().ChangeSpeed(WalkingSpeed);

        SoldierAnim.SetInteger("SoldierAnimIndex", 10);
        MuzzleFlashDelay = 0.3f;
    }


    public void PetrolingFireSitingfunc()
    {


        GetComponent<navMove>().ChangeSpeed(0);

        SoldierAnim.SetInteger("SoldierAnimIndex", 11);
        GetComponent<navMove>().enabled = false;
        SoldierNavMeshAgent.isStopped = true;
        MuzzleFlashDelay = 0.3f;
    }


    public void PetrolingFireLyingfunc()
    {



        GetComponent<navMove>().ChangeSpeed(0);

        SoldierAnim.SetInteger("SoldierAnimIndex", 7);
        GetComponent<navMove>().enabled = false;
        SoldierNavMeshAgent.isStopped = true;
        MuzzleFlashDelay = 0.3f;
    }


    /// <summary>
    /// Attack movement points navMove at path 0 and starts it half a second later. The animation
    /// indices match patrol walk (3) and run (4), which the near band uses to withhold shot damage.
    /// </summary>
    public void AttackWalkfunc()
    {

        WaypointsContainerIndex = 0; // player index

        GetComponent<navMove>().ChangeSpeed(WalkingSpeed);

        Invoke("PathChangeFunc", 0.5f);
        SoldierAnim.SetInteger("SoldierAnimIndex", 3);




    }

    public void AttackRunfunc()
    {



        WaypointsContainerIndex = 0; // player index

        GetComponent<navMove>().ChangeSpeed(RuningSpeed);

        Invoke("PathChangeFunc", 0.5f);
        SoldierAnim.SetInteger("SoldierAnimIndex", 4);





    }


    /// <summary>
    /// The flash timer is set to 0 so no flash shows during the kick.
    /// </summary>
    public void ButtKickfunc()
    {
        GetComponent<navMove>().ChangeSpeed(0);

        SoldierAnim.SetInteger("SoldierAnimIndex", 5);
        GetComponent<navMove>().enabled = false;
        SoldierNavMeshAgent.isStopped = true;
        MuzzleFlashDelay = 0;

    }



    public void ReloadStandingfunc()
    {


        GetComponent<navMove>().ChangeSpeed(0);

        SoldierAnim.SetInteger("SoldierAnimIndex", 6);
        GetComponent<navMove>().enabled = false;
        SoldierNavMeshAgent.isStopped = true;
        MuzzleFlashDelay = 0;

    }


    /// <summary>
    /// Attack fire methods leave MuzzleFlashDelay alone; the flash comes from DecreasePlayerHealth
    /// when a shot lands.
    /// </summary>
    public void FireStandingAttackfunc()
    {


        GetComponent<navMove>().ChangeSpeed(0);

        SoldierAnim.SetInteger("SoldierAnimIndex", 9);
        GetComponent<navMove>().enabled = false;
        SoldierNavMeshAgent.isStopped = true;

    }


    public void FireRunningAttackfunc()
    {

        WaypointsContainerIndex = 0; // player index

        GetComponent<navMove>().ChangeSpeed(RuningSpeed);
        Invoke("PathChangeFunc", 0.5f);

        SoldierAnim.SetInteger("SoldierAnimIndex", 8);

    }


    public void FireWalkingAttackfunc()
    {

        WaypointsContainerIndex = 0; // player index

        GetComponent<navMove>().ChangeSpeed(WalkingSpeed);

        Invoke("PathChangeFunc", 0.5f);
        SoldierAnim.SetInteger("SoldierAnimIndex", 10);

    }


    public void FireSitingAttackfunc()
    {


        GetComponent<navMove>().ChangeSpeed(0);

        SoldierAnim.SetInteger("SoldierAnimIndex", 11);
        GetComponent<navMove>().enabled = false;
        SoldierNavMeshAgent.isStopped = true;

    }


    public void FireLyingAttackfunc()
    {


        GetComponent<navMove>().ChangeSpeed(0);

        SoldierAnim.SetInteger("SoldierAnimIndex", 7);
        GetComponent<navMove>().enabled = false;
        SoldierNavMeshAgent.isStopped = true;

    }


    /// <summary>
    /// Plays animation 16, turns the collider off and stops movement. hitPoints is pinned at 0 so
    /// Update keeps taking the death branch, also when the Death flag triggered this from
    /// StartFunc. The object is destroyed 15 seconds later.
    /// </summary>
    public void Deathfunc()
    {



        SoldierAnim.SetInteger("SoldierAnimIndex", 16);
        GetComponent<BoxCollider>().enabled = false;
        GetComponent<CharacterDamage>().hitPoints = 0;

        GetComponent<navMove>().enabled = false;
        GetComponent<navMove>().ChangeSpeed(0);
        GetComponent<NavMeshAgent>().isStopped = true;
        MuzzleFlashDelay = 0;
        Destroy(gameObject, 15);
    }

    /// <summary>
    /// Every caller checks DelayPlayerHealthDecrease and resets it to 1 after this, limiting damage
    /// to once per second. FpsPlayerObj must carry an FPSPlayer component. The flash shows for 0.3
    /// seconds.
    /// </summary>
    public void DecreasePlayerHealth()
    {
        FpsPlayerObj.GetComponent<FPSPlayer>().ApplyDamage(DamageToPlayer, transform, false);
        MuzzleFlashDelay = 0.3f;

    }

    public void Testing()
    {

    }


    /// <summary>
    /// Clearing these stops AllSoldierConditions from re-applying them and opens the random choices
    /// in Update; SoldierNotMove and Death are kept.
    /// </summary>
    public void FalseAllConditionsBooleansFunc()
    {

        Idle = false;
        IdlePointingStanding = false;
        PetrolingWalk = false;
        PetrolingRun = false;
        PetrolingFireStanding = false;
        PetrolingFireRunning = false;
        PetrolingFireWalking = false;
        PetrolingFireSiting = false;
        PetrolingFireLying = false;
        ButtKick = false;
        ReloadStanding = false;
        AttackWalk = false;
        AttackRun = false;
        FireStandingAttack = false;
        FireRunningAttack = false;
        FireWalkingAttack = false;
        FireSitingAttack = false;
        FireLyingAttack = false;




    }



    /// <summary>
    /// Casts from RaycastObject along its local backward axis, up to 1000 units. On a hit HitObject
    /// takes the collider's tag; on a miss it keeps its previous value. The debug line is yellow up
    /// to the hit point, or red at full length on a miss.
    /// </summary>
    public void RaycastFunc()
    {
        RaycastHit hit;

        if (Physics.Raycast(RaycastObject.transform.position, RaycastObject.transform.TransformDirection(-Vector3.forward), out hit, 1000))
        {
            Debug.DrawRay(RaycastObject.transform.position, RaycastObject.transform.TransformDirection(-Vector3.forward) * hit.distance, Color.yellow);

            HitObject = hit.collider.tag;
        }
        else
        {
            Debug.DrawRay(RaycastObject.transform.position, RaycastObject.transform.TransformDirection(-Vector3.forward) * 1000, Color.red);
        }




    }




}
