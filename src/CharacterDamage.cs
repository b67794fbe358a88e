/*
 * Tracks a creature's hitpoints and turns a fatal hit into game-level effects. Start caches the
 * player and the enemy-count text, and it must run before any fatal ApplyDamage, because the death
 * path writes through both. Each accepted hit first starts the owning controller's hurt reaction
 * and then lowers the hitpoints, clamping them at zero. At zero, a dinosaur controller is
 * notified, the shared TotalEnemies count drops, and the mission-complete fade may start.
 * ApplyForce is a separate coroutine that pushes rigidbodies using the attack direction and
 * position stored by the last hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one creature's hitpoints. On death it notifies a dinosaur's controller, lowers the player's enemy
/// count and its HUD text, and ends the mission when the count reaches zero.
/// </summary>
public class CharacterDamage : MonoBehaviour
{
    [Tooltip("Number of hitpoints for this character or body part.")]
    public float hitPoints = 100f;
    [Tooltip("Force to apply to this collider when NPC is killed.")]
    [HideInInspector]
    public float attackForce = 2.75f;

    private RemoveBody RemoveBodyComponent;
    private Rigidbody[] bodies;
    [Tooltip("Sound effect to play when NPC dies.")]
    private Vector3 lastAttackerPos, lastAttackDir;
    private Transform myTransform;
    private bool explosionCheck;
    private FPSPlayer FPSPlayerInstance;
    private GameObject TotalEnemiesTextInstance;
    public GameObject levelLoadFadeObj;

    void Start()
    {
        // The player is found by object name and the text by tag, so the scene needs an object
        // named FPS Player and one tagged TotalEnemies. The HUD shows the starting count at once.
        FPSPlayerInstance = GameObject.Find("FPS Player").GetComponent<FPSPlayer>();
        TotalEnemiesTextInstance = GameObject.FindGameObjectWithTag("TotalEnemies");
        TotalEnemiesTextInstance.GetComponent<Text>().text = FPSPlayerInstance.TotalEnemies+"";
    }

    void OnEnable()
    {
        myTransform = transform;
        // Caches every Rigidbody on this object and its children, because the explosion branch of
        // ApplyForce pushes all of them.
        bodies = GetComponentsInChildren<Rigidbody>();
    }

    void Update()
    {
    }

    public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool isPlayer, bool isExplosion, Rigidbody hitBody = null, float bodyForce = 0f)
    {
        // Once hitpoints reach zero, later hits do nothing, so a dead creature never lowers the
        // enemy count twice.
        if (hitPoints <= 0)
            return;
        // Every accepted hit, fatal or not, starts the controller's 0.8 s hit reaction (a soldier's
        // hurt reaction, whose recovery starts under 0.25 s).
        if (GetComponent<SoldierController>())
        {
            GetComponent<SoldierController>().SoldierHurt = true;
            GetComponent<SoldierController>().SoldierHurtDelay = 0.8f;
        }
        else
        {
            GetComponent<DinosaurControllerScript>().hit = true;
            GetComponent<DinosaurControllerScript>().delay = 0.8f;
        }

        // Hitpoints clamp at zero: with 30 hitpoints and 50 damage, 30 - 50 = -20 is not above
        // zero, so hitpoints become 0.
        if (hitPoints - damage > 0)
        {
            hitPoints -= damage;
        }
        else
        {
            hitPoints = 0;
        }
        lastAttackDir = attackDir;
        lastAttackerPos = attackerPos;
        explosionCheck = isExplosion;

        if (hitPoints <= 0)
        {
            // A soldier plays its own death in SoldierController.Update.
            if (GetComponent<DinosaurControllerScript>())
            {
                if (GameObject.FindGameObjectWithTag("ScriptManager").GetComponent<ExtraWork>().LevelIndex == 11)
                {
                    GetComponent<DinoChecking>().enabled = false;
                }
                GetComponent<DinosaurControllerScript>().DieFunc();
            }
            FPSPlayerInstance.TotalEnemies = FPSPlayerInstance.TotalEnemies - 1;
            TotalEnemiesTextInstance.GetComponent<Text>().text = FPSPlayerInstance.TotalEnemies + "";

            // The fade starts at once, and MissionComplete1Func is called by name two seconds
            // later.
            if (FPSPlayerInstance.TotalEnemies <= 0)
            {
                Instantiate(levelLoadFadeObj).GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 1f, false);
                Invoke("MissionComplete1Func", 2f);
            }
            ExtraWork levelSettings = GameObject.FindGameObjectWithTag("ScriptManager").GetComponent<ExtraWork>();
            // On level index 7, killing the object whose name matches SpecificDino also ends the
            // mission, unless the last kill above has already ended it.
            if (FPSPlayerInstance.TotalEnemies > 0 && levelSettings.LevelIndex == 7 && gameObject.name == levelSettings.SpecificDino.name)
            {
                Instantiate(levelLoadFadeObj).GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 1f, false);
                Invoke("MissionComplete1Func", 2f);
            }
        }
    }

    /// <summary>
    /// Waits 0.02 s before pushing. For a normal hit, it gives the passed body one impulse along
    /// the last attack direction, scaled by attackForce. For an explosion, it pushes every cached
    /// body away from a point 2.5 units below the attacker, with a random impulse from 2.5 to 4.5.
    /// Example: with the attacker at the origin and the creature at (0, 0, 5), the direction (0,
    /// 2.5, 5) normalizes to about (0, 0.45, 0.89), which points up and away.
    /// </summary>
    public IEnumerator ApplyForce(Rigidbody body, float force)
    {
        yield return new WaitForSeconds(0.02f);
        if (!explosionCheck)
        {
            body.AddForce(lastAttackDir * attackForce, ForceMode.Impulse);
        }
        else
        {
            foreach (Rigidbody childBody in bodies)
            {
                childBody.AddForce((myTransform.position - (lastAttackerPos + Vector3.up * -2.5f)).normalized * Random.Range(2.5f, 4.5f), ForceMode.Impulse);
            }
        }
    }

    public void MissionComplete1Func()
    {
        FPSPlayerInstance.MissionCompleteFunc();
    }
}
