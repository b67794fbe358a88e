/*
 * Loads game scenes, advances the engine frame by frame and checks creature behaviour, player
 * damage, coins, enemy counts, scene changes and small effect components. Most tests call Load,
 * then move time on with Engine.Frame(Program.Step) for one frame or Wait for a span of seconds.
 * They read state back from animator integers, NavMeshAgent fields, PlayerPrefs, UI text and the
 * console output captured by Play. The player is positioned by teleporting it relative to a
 * creature, and objects are looked up by name, so the first object with that name wins.
 */
using System.Collections.Generic;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    static GameObject Player { get { return Obj("FPS Player"); } }
    static FPSPlayer Fps { get { return Get<FPSPlayer>("FPS Player"); } }
    /// <summary>
    /// Reads an integer animator parameter; the tests compare it with the state numbers each
    /// creature controller writes.
    /// </summary>
    static int Anim(string creature, string parameter) { return Get<Animator>(creature).GetInteger(parameter); }
    /// <summary>
    /// The offset is added to the creature's position with y unchanged, so the distance to the
    /// creature equals the offset's length; (0, -12) puts the player 12 units along negative z.
    /// </summary>
    static void Near(string creature, float x, float z) { Player.transform.position = Obj(creature).transform.position + new Vector3(x, 0, z); }

    /// <summary>
    /// Every hit comes from direction +x, lands 5 units along negative z from the creature and
    /// names the player's transform as its source; only the explosion flag changes, which the
    /// ApplyForce test uses to pick a push mode.
    /// </summary>
    static void Hit(string creature, float damage, bool explosion = false)
    {
        Get<CharacterDamage>(creature).ApplyDamage(damage, new Vector3(1, 0, 0), Obj(creature).transform.position + new Vector3(0, 0, -5), Player.transform, true, explosion);
    }

    /// <summary>
    /// Traces three distance bands. After one second the dinosaur patrols (state 2) toward a
    /// waypoint of its current container. At 30 units it switches to state 3 and heads for the
    /// player's position. At 5 units it switches to state 4 and bites for 10 each time.
    /// </summary>
    [Fact]
    public void DinosaurPatrolsChasesAndBites()
    {
        Load(2);
        var d = Get<DinosaurControllerScript>("Dinosaur");
        Wait(1);
        Assert.Equal(2, Anim("Dinosaur", "DinoMovement"));
        Assert.True(d.petrollingwalk);
        Assert.Contains(Get<NavMeshAgent>("Dinosaur").destination, d.WaypointsContainer[d.WaypointsContainerIndex].waypoints.Select(w => w.position));
        Near("Dinosaur", -30, 0);
        Wait(0.1f);
        Assert.Equal(3, Anim("Dinosaur", "DinoMovement"));
        Assert.Equal(Player.transform.position, Get<NavMeshAgent>("Dinosaur").destination);
        Near("Dinosaur", -5, 0);
        // The first bite lands between 1.05 and 1.15 s after closing in (100 then 90), and the
        // next one within a further 1.2 s (80).
        Wait(1.05f);
        Assert.Equal(4, Anim("Dinosaur", "DinoMovement"));
        Assert.Equal(100, Fps.hitPoints);
        Wait(0.1f);
        Assert.Equal(90, Fps.hitPoints);
        Wait(1.2f);
        Assert.Equal(80, Fps.hitPoints);
    }

    [Fact]
    public void DinosaurDoesWhatItIsToldWhenThePlayerRunsFar()
    {
        Load(2);
        var d = Get<DinosaurControllerScript>("Dinosaur");
        var cases = new[]
        {
            (DinosaurControllerScript.EnemyAnimationAfterPlayerFar.directattackrun, 3),
            (DinosaurControllerScript.EnemyAnimationAfterPlayerFar.idle, 1),
            (DinosaurControllerScript.EnemyAnimationAfterPlayerFar.directattackwalk, 2),
            (DinosaurControllerScript.EnemyAnimationAfterPlayerFar.bite, 4),
            (DinosaurControllerScript.EnemyAnimationAfterPlayerFar.petrollingrun, 3),
        };
        // Each case first puts the player 100 units away for a frame so PlayerRunFar is clear. It
        // then sets the far behaviour and moves to 300 units, and one frame later the state must
        // match the paired index.
        foreach (var (action, index) in cases)
        {
            Near("Dinosaur", 100, 0);
            Engine.Frame(Program.Step);
            Assert.False(d.PlayerRunFar);
            d.EnemyAnimationwhenPlayerFar = action;
            Near("Dinosaur", 300, 0);
            Engine.Frame(Program.Step);
            Assert.Equal(index, Anim("Dinosaur", "DinoMovement"));
        }
        // The last case, petrollingrun, must leave the petrollingrun flag set.
        Assert.True(d.petrollingrun);
    }

    [Fact]
    public void KillsPayCoinsCountOnceAndCompleteTheMission()
    {
        Load(2);
        // 30 damage leaves 70 hit points and puts the dinosaur in state 4. Within 0.7 s exactly
        // one "Sound DinoHurt" line is logged.
        Hit("Dinosaur", 30);
        Engine.Frame(Program.Step);
        Assert.Equal(70, Get<CharacterDamage>("Dinosaur").hitPoints);
        Assert.Equal(4, Anim("Dinosaur", "DinoMovement"));
        Wait(0.7f);
        Assert.Single(Output.ToString().Split('\n'), l => l.StartsWith("Sound DinoHurt"));
        // A 500 hit leaves hit points at 0, sets state 5, pays 15 coins and drops the enemies text
        // from 2 to 1.
        Hit("Dinosaur", 500);
        Assert.Equal(0, Get<CharacterDamage>("Dinosaur").hitPoints);
        Assert.Equal(5, Anim("Dinosaur", "DinoMovement"));
        Assert.Equal(15, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal("15", Get<Text>("CoinsText").text);
        Assert.Equal("1", Get<Text>("EnemiesText").text);
        // A further hit on the dead dinosaur must not count it again or pay coins again.
        Hit("Dinosaur", 50);
        Assert.Equal(1, Fps.TotalEnemies);
        Assert.Equal(15, PlayerPrefs.GetInt("PlayerCoins"));
        Hit("Soldier", 500);
        Assert.Equal("0", Get<Text>("EnemiesText").text);
        // After the last kill the scene stays on 2 for 1.9 s with the fade image fully opaque. By
        // 2.1 s it is scene 1, and LevelCompletes holds 2, the finished scene's index, as 8 does
        // in the next test.
        Wait(1.9f);
        Assert.Equal(2, Scene);
        Assert.Equal(1, Obj("LevelLoadFade(Clone)").GetComponent<Image>().color.a);
        Wait(0.2f);
        Assert.Equal(1, Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelCompletes"));
    }

    [Fact]
    public void LevelSevenEndsWithItsSpecificDinosaur()
    {
        // Scene 8 needs only its dinosaur killed to finish.
        Load(8);
        Hit("Dinosaur", 500);
        Wait(2.1f);
        Assert.Equal(1, Scene);
        Assert.Equal(8, PlayerPrefs.GetInt("LevelCompletes"));
    }

    [Fact]
    public void LevelElevenSwitchesOffTheDinosaurCheck()
    {
        // In scene 12 the dinosaur's death turns off its DinoChecking component, and the soldier's
        // kill still brings TotalEnemies to 0.
        Load(12);
        Assert.True(Get<DinoChecking>("Dinosaur").enabled);
        Hit("Dinosaur", 500);
        Assert.False(Get<DinoChecking>("Dinosaur").enabled);
        Hit("Soldier", 500);
        Assert.Equal(0, Fps.TotalEnemies);
    }

    [Fact]
    public void ApplyForcePushesTheHitBodyOrAllBodiesOnAnExplosion()
    {
        Load(2);
        GameObject dino = Obj("Dinosaur");
        Rigidbody body = dino.AddComponent<Rigidbody>(), limb = new GameObject("Limb").AddComponent<Rigidbody>();
        limb.transform.parent = dino.transform;
        // Turning the object off and on again re-runs Unity's disable and enable handling after
        // the two bodies have been added.
        dino.SetActive(false);
        dino.SetActive(true);
        var damage = dino.GetComponent<CharacterDamage>();
        Hit("Dinosaur", 10);
        damage.StartCoroutine(damage.ApplyForce(body, 0));
        Wait(0.05f);
        // A plain hit moves only the body passed to ApplyForce, along the +x hit direction (2.75,
        // 0, 0), and leaves the child limb still.
        Assert.Equal(new Vector3(2.75f, 0, 0), body.velocity);
        Assert.Equal(Vector3.zero, limb.velocity);
        Hit("Dinosaur", 10, true);
        damage.StartCoroutine(damage.ApplyForce(body, 0));
        Wait(0.05f);
        // An explosive hit also moves the child limb upward and toward +z, away from the hit point
        // at negative z, at 2.5 or more.
        Assert.True(limb.velocity.y > 0 && limb.velocity.z > 0 && limb.velocity.magnitude >= 2.5f);
    }

    [Fact]
    public void SoldierIdlesIsHurtAndDies()
    {
        Load(2);
        Assert.Equal(1, Anim("Soldier", "SoldierAnimIndex"));
        // 30 damage gives hurt state 12 and 70 hit points. One second later SoldierHurt is
        // cleared.
        Hit("Soldier", 30);
        Engine.Frame(Program.Step);
        Assert.Equal(12, Anim("Soldier", "SoldierAnimIndex"));
        Assert.Equal(70, Get<CharacterDamage>("Soldier").hitPoints);
        Wait(1);
        Assert.False(Get<SoldierController>("Soldier").SoldierHurt);
        // The extra 80 brings the total to 110 and kills it: state 16, enemies text 1, collider
        // off. After 15.1 s the object is gone.
        Hit("Soldier", 80);
        Engine.Frame(Program.Step);
        Assert.Equal(16, Anim("Soldier", "SoldierAnimIndex"));
        Assert.Equal("1", Get<Text>("EnemiesText").text);
        Assert.False(Get<BoxCollider>("Soldier").enabled);
        Wait(15.1f);
        Assert.DoesNotContain(Engine.AllObjects, o => o.name == "Soldier");
    }

    [Fact]
    public void SoldierChoosesFromTheNearTableEveryTenSeconds()
    {
        Load(2);
        var s = Get<SoldierController>("Soldier");
        // At 12 units the first frame picks from the near table {4, 8, 9, 10, 11}, leaves idle and
        // loads DelayNear with about ten seconds.
        Near("Soldier", 0, -12);
        Engine.Frame(Program.Step);
        Assert.Contains(Anim("Soldier", "SoldierAnimIndex"), new[] { 4, 8, 9, 10, 11 });
        Assert.False(s.Idle);
        Assert.True(s.DelayNear > 9.9f);
        int picks = 0;
        // last holds DelayNear before each frame, so picks counts frames where the timer was
        // reloaded. Exactly one reload in 202 frames shows it does not re-pick every frame.
        for (float last = s.DelayNear, i = 0; i < 202; i++, last = s.DelayNear)
        {
            Near("Soldier", 0, -12);
            Engine.Frame(Program.Step);
            picks += s.DelayNear > last ? 1 : 0;
        }
        Assert.Equal(1, picks);
    }

    [Fact]
    public void SoldierShootsOnlyWhileItSeesThePlayer()
    {
        Load(2);
        // SoldierNotMove keeps the soldier in place, so the distance stays 12 units while it
        // shoots for 2 per hit.
        Get<SoldierController>("Soldier").SoldierNotMove = true;
        Near("Soldier", 0, -12);
        Wait(0.15f);
        Assert.Equal(9, Anim("Soldier", "SoldierAnimIndex"));
        Assert.Equal(98, Fps.hitPoints);
        Assert.True(Obj("MuzzleFlash").activeSelf);
        Wait(1);
        Assert.Equal(96, Fps.hitPoints);
        // A 4 by 4 by 1 box 6 units along negative z sits between the soldier and the player at
        // 12. From then on hit points stay at 96 and the muzzle flash goes off.
        var wall = new GameObject("Wall").AddComponent<BoxCollider>();
        wall.transform.position = Obj("Soldier").transform.position + new Vector3(0, 0, -6);
        wall.size = new Vector3(4, 4, 1);
        Wait(2);
        Assert.Equal(96, Fps.hitPoints);
        Assert.False(Obj("MuzzleFlash").activeSelf);
    }

    [Fact]
    public void SoldierKicksAPlayerWithinKickDistance()
    {
        Load(2);
        // At 3 units the soldier kicks (state 5) for 2 at once, and again within 1.05 s.
        Near("Soldier", 0, -3);
        Engine.Frame(Program.Step);
        Assert.Equal(5, Anim("Soldier", "SoldierAnimIndex"));
        Assert.Equal(98, Fps.hitPoints);
        Wait(1.05f);
        Assert.Equal(96, Fps.hitPoints);
    }

    [Fact]
    public void SoldierChoosesFromTheFarTableBetweenNearAndFar()
    {
        Load(2);
        var s = Get<SoldierController>("Soldier");
        s.Idle = false;
        Near("Soldier", 0, -17);
        // Clearing Idle and standing at 17 units makes it choose; frames run, up to 100, until
        // DelayFar is set.
        for (int i = 0; i < 100 && s.DelayFar <= 0; i++)
            Engine.Frame(Program.Step);
        Assert.Contains(Anim("Soldier", "SoldierAnimIndex"), new[] { 1, 2, 3, 4, 6, 7, 8, 9, 10, 11 });
        Assert.True(s.DelayFar > 9.9f);
        Wait(0.6f);
        // For states 3, 4, 8 and 10 the navMove path must have moved off the first waypoint
        // container after 0.6 s.
        if (new[] { 3, 4, 8, 10 }.Contains(Anim("Soldier", "SoldierAnimIndex")))
            Assert.NotEqual(s.WaypointsContainer[0], Get<navMove>("Soldier").pathContainer);
        var chosen = new HashSet<int>();
        // DelayFar is zeroed after each frame to force a new choice every frame. All 300 choices
        // must fall in {6, 7, 11}, a narrower set than the first choice's.
        for (int i = 0; i < 300; i++, s.DelayFar = 0)
        {
            Near("Soldier", 0, -17);
            Engine.Frame(Program.Step);
            chosen.Add(Anim("Soldier", "SoldierAnimIndex"));
        }
        Assert.Superset(new HashSet<int> { 6, 7, 11 }, chosen);
    }

    [Fact]
    public void SimpleSoldierIdlesAndTracksThePlayer()
    {
        Load(2);
        Assert.Equal(1, Anim("SimpleSoldier", "SoldierAnimIndex"));
        Assert.True(Get<NavMeshAgent>("SimpleSoldier").isStopped);
        // SoldierDistanceFromPlayer must be 200 to two decimal places right after load.
        Assert.Equal(200, Get<SoldierSimpleController>("SimpleSoldier").SoldierDistanceFromPlayer, 2);
    }

    [Fact]
    public void ZombieWalksAttacksAndWalksAgain()
    {
        Load(2);
        // After one second the zombie walks (state 1) and its z is above -150.
        Wait(1);
        Assert.Equal(1, Anim("Zombie", "Zombie1Animations"));
        Assert.True(Obj("Zombie").transform.position.z > -150);
        Near("Zombie", 0, -1);
        Wait(0.1f);
        // At 1 unit it attacks (state 4) with its agent stopped, and over two seconds the player
        // loses between 1 and 20.
        Assert.Equal(4, Anim("Zombie", "Zombie1Animations"));
        Assert.True(Get<NavMeshAgent>("Zombie").isStopped);
        Wait(2);
        Assert.InRange(Fps.hitPoints, 80, 99);
        float lost = 100 - Fps.hitPoints;
        // This runs five times as many frames at a fifth of the step. The loss over it must be
        // between half and twice the first loss, so damage follows elapsed time rather than the
        // frame count.
        for (int i = 0; i < 200; i++)
            Engine.Frame(Program.Step / 5);
        Assert.InRange(100 - Fps.hitPoints - lost, lost / 2, lost * 2);
        // At 10 units it goes to state 7 and its agent moves again.
        Near("Zombie", 0, -10);
        Wait(0.1f);
        Assert.Equal(7, Anim("Zombie", "Zombie1Animations"));
        Assert.False(Get<NavMeshAgent>("Zombie").isStopped);
    }

    [Fact]
    public void EatingZombieSitsOrMovesTowardItsTarget()
    {
        Load(2);
        Assert.Equal(7, Anim("EatingZombie", "ZombieParameter"));
        Assert.Equal(0, Get<NavMeshAgent>("EatingZombie").speed);
        // Setting ZombieMoveTowards switches it from state 7 at speed 0 to state 5 at speed 5
        // within one frame.
        Get<ZombieController2>("EatingZombie").ZombieMoveTowards = true;
        Engine.Frame(Program.Step);
        Assert.Equal(5, Anim("EatingZombie", "ZombieParameter"));
        Assert.Equal(5, Get<NavMeshAgent>("EatingZombie").speed);
    }

    [Fact]
    public void ZombieWaveActivatesOnceAtItsEnemyCount()
    {
        Load(2);
        Assert.False(Obj("ZombieWave").activeSelf);
        // Killing the dinosaur activates the wave within one frame and disables the spawner, so it
        // does not trigger again. After 0.1 s the wave walks (state 1).
        Hit("Dinosaur", 500);
        Engine.Frame(Program.Step);
        Assert.True(Obj("ZombieWave").activeSelf);
        Assert.False(Get<ZombiesInstatiation>("ZombieSpawner").enabled);
        Wait(0.1f);
        Assert.Equal(1, Anim("ZombieWave", "Zombie1Animations"));
    }

    [Fact]
    public void DecalsAndRagdollsAreRemovedInTime()
    {
        // Needs no scene. The assertions use Unity's bool conversion, which turns false once an
        // object is destroyed.
        var decal = new GameObject("Decal").AddComponent<DecalDestroyer>();
        decal.lifeTime = 1;
        var ragdoll = new GameObject("Ragdoll").AddComponent<ZombieRagdoll>();
        Wait(0.9f);
        Assert.True(decal);
        Wait(0.2f);
        Assert.False(decal);
        // The ragdoll must still exist at 99.9 s in total and be gone by 100.1 s.
        Wait(98.8f);
        Assert.True(ragdoll);
        Wait(0.2f);
        Assert.False(ragdoll);
    }

    [Fact]
    public void LevelTimerCountsDownInMinutesAndSeconds()
    {
        Load(2);
        Wait(1);
        var timer = Get<TimeScript>("TimerText");
        // One second after load the timer reads 1:59.
        Assert.Equal("1:59", timer.timer.text);
        // Seconds are rounded before the minute split: 75.2 gives 75, shown as 1:15; 119.6 gives
        // 120, shown as 2:00 rather than 1:60.
        timer.UpdateLevelTimer(75.2f);
        Assert.Equal("1:15", timer.timer.text);
        timer.UpdateLevelTimer(119.6f);
        Assert.Equal("2:00", timer.timer.text);
        // A negative time keeps its sign in front of the minutes.
        timer.UpdateLevelTimer(-75.2f);
        Assert.Equal("-1:15", timer.timer.text);
    }

    [Fact]
    public void PlayerShowsSavedCoinsAndRestartsTheLevelAtZeroHitPoints()
    {
        PlayerPrefs.SetInt("PlayerCoins", 250);
        Load(5);
        Assert.Equal("250", Get<Text>("CoinsText").text);
        // 150 damage on 100 hit points ends at 0, not below. Within 1.1 s scene 5 is loaded again,
        // which logs "Scene 5 loaded" a second time, and hit points are back at 100.
        Fps.ApplyDamage(150, Obj("Zombie").transform, false);
        Assert.Equal(0, Fps.hitPoints);
        Wait(1.1f);
        Assert.Equal(5, Scene);
        Assert.Equal(2, Output.ToString().Split("Scene 5 loaded").Length - 1);
        Assert.Equal(100, Fps.hitPoints);
    }

    [Fact]
    public void MinimapParts()
    {
        var map = new GameObject("Map", typeof(RectTransform));
        ((RectTransform)map.transform).sizeDelta = new Vector2(200, 100);
        // For a 200 by 100 rect the radius is 50. MarkerGroup uses the object's own RectTransform,
        // and rotate sets its z angle.
        Assert.Equal(50, map.AddComponent<InnerMap>().getMapRadius());
        Assert.Same(map.transform, map.AddComponent<MarkerGroup>().MarkerGroupRect);
        var arrow = map.AddComponent<MapArrow>();
        arrow.rotate(Quaternion.Euler(0, 0, 30));
        Assert.Equal(30, map.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void EffectsMoveAsTold()
    {
        var flash = new GameObject("Flash").AddComponent<MuzzleFlashRotation>();
        var spin = new GameObject("Spin").AddComponent<WeaponsRotation>();
        var target = new GameObject("Target");
        target.transform.position = new Vector3(0, 0, 10);
        var follower = new GameObject("Follower").AddComponent<TargetPos>();
        follower.Target = target;
        var mover = new GameObject("Mover").AddComponent<testingt>();
        mover.Target = target;
        mover.transform.position = new Vector3(10, 0, 10);
        var camera = new GameObject("Camera").AddComponent<testingcamera>();
        camera.transform.position = new Vector3(0, 0, 20);
        new GameObject("Wall").AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 15);
        Engine.Frame(Program.Step);
        // One frame in, the flash's z angle must be in 199.9 to 360 and its x scale in 0.27 to
        // 0.4.
        Assert.InRange(flash.transform.eulerAngles.z, 199.9f, 360);
        Assert.InRange(flash.transform.localScale.x, 0.27f, 0.4f);
        Assert.Equal(target.transform.position, follower.transform.position);
        // testingt steps 0.2 from (10, 0, 10) toward the target at (0, 0, 10) and turns to y 270,
        // facing negative x.
        Assert.Equal(new Vector3(9.8f, 0, 10), mover.transform.position);
        Assert.Equal(270, mover.transform.eulerAngles.y, 2);
        // The camera at z 20 has the box at z 15 in front of it and logs the wall's name. Moved to
        // z 10, past the box, it logs "Did not Hit".
        Assert.Contains("Wall", Output.ToString());
        camera.transform.position = new Vector3(0, 0, 10);
        Wait(0.95f);
        // The spin angle is read after one frame plus 0.95 s of frames.
        Assert.Equal(340, spin.transform.eulerAngles.y, 2);
        Assert.Contains("Did not Hit", Output.ToString());
    }
}
