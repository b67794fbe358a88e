// The game's scenes, built in code in place of Unity's scene files and registered by build index:
// 0 splash, 1 main menu, 2 to 15 levels 1 to 14. Art and sounds are blank placeholders.
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code. Each builder runs while Engine.building is set, so components are
/// only attached here; Awake and OnEnable come after the builder returns, and Start comes in the
/// first frame.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Weapons and Prices are parallel: index i of one names the item priced at index i of the
    /// other, e.g. index 2 is MP5 at 1000. Group creates children in this order, so the store's
    /// per-weapon arrays share these indices.
    /// </summary>
    public static readonly string[] Weapons = { "M1911", "Shotgun", "MP5", "AK47", "M4", "Sniper", "Frag Grenade", "Shield", "Map", "Zoom", "Knife" };
    public static readonly int[] Prices = { 0, 500, 1000, 1500, 2000, 2500, 300, 400, 200, 250, 100 };

    /// <summary>
    /// Build index 0 is the splash and index 1 the menu. Level N goes to index N + 1, so level 1 is
    /// index 2 and level 14 is index 15.
    /// </summary>
    public static void Register()
    {
        Engine.Register(0, Splash);
        Engine.Register(1, Menu);
        for (int level = 1; level <= 14; level++)
        {
            // Copies the level for each iteration. The lambdas run later, and a C# for-loop
            // variable is shared across iterations, so capturing it directly would hand every
            // builder 15.
            int chosen = level;
            Engine.Register(level + 1, () => Level(chosen));
        }
    }

    /// <summary>
    /// Always gives a RectTransform, for UI objects. During a build SetActive only records the
    /// state, and objects that are inactive, or under an inactive parent, are not woken when the
    /// scene loads.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        var o = new GameObject(name, typeof(RectTransform));
        o.transform.parent = parent;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Gives a plain Transform. The position is set after parenting, so it is local to the parent,
    /// or world when parent is null.
    /// </summary>
    static GameObject At(string name, Vector3 position, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = position;
        return o;
    }

    /// <summary>
    /// Adds T to a new active child object and returns the component, so its fields can be wired
    /// directly.
    /// </summary>
    static T UI<T>(string name, Transform parent) where T : Component { return Make(name, parent).AddComponent<T>(); }
    /// <summary>
    /// Each clip has only its name set.
    /// </summary>
    static AudioClip[] Clips(params string[] names) { return names.Select(n => new AudioClip { name = n }).ToArray(); }

    /// <summary>
    /// The container itself is always active; the active flag applies to the children only.
    /// Children come back in the order of names, so index i matches names[i].
    /// </summary>
    static GameObject[] Group(string name, Transform parent, bool active, params string[] names)
    {
        Transform group = Make(name, parent).transform;
        return names.Select(n => Make(n, group, active)).ToArray();
    }

    static void Splash()
    {
        new GameObject("SplashScreen").AddComponent<SplashScreen>();
        new GameObject("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();
        Transform canvas = Make("Canvas", null).transform;
        // The loading image starts hidden, with the slider and text inside it.
        var menu = new GameObject("Mainmenue").AddComponent<Mainmenue>();
        menu.LoadingImage = Make("LoadingImage", canvas, false);
        menu.QuitPanel = Make("QuitPanel", canvas, false);
        menu.Sliderbar = UI<Slider>("Sliderbar", menu.LoadingImage.transform);
        menu.LoadingText = UI<Text>("LoadingText", menu.LoadingImage.transform);
    }

    static void Menu()
    {
        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("StoreWeapon").AddComponent<WeaponsRotation>();
        Transform canvas = Make("Canvas", null).transform;
        var m = new GameObject("MainMenue").AddComponent<MainMenue>();
        // Only MainPanel starts active; every other panel is built inactive.
        m.MainPanel = Make("MainPanel", canvas);
        m.LevelManagerPanel = Make("LevelManagerPanel", canvas, false);
        m.SettingPanel = Make("SettingPanel", canvas, false);
        m.StorePanel = Make("StorePanel", canvas, false);
        m.InAppPanel = Make("InAppPanel", canvas, false);
        m.LoadingPanel = Make("LoadingPanel", canvas, false);
        m.VaultPanel = Make("VaultPanel", canvas, false);
        m.UnEquipedPanel = Make("UnEquipedPanel", canvas, false);
        m.QuitPanel = Make("QuitPanel", canvas, false);
        m.DonotEnoughCoinsPanel = Make("DonotEnoughCoinsPanel", canvas, false);
        m.NetworkError = Make("NetworkError", canvas, false);
        m.GamePromotionPanel = Make("GamePromotionPanel", canvas, false);
        m.FeaturePanel = Make("FeaturePanel", canvas, false);
        // The slider and text sit inside LoadingPanel, so they stay inactive until that panel is
        // activated.
        m.Sliderbar = UI<Slider>("Sliderbar", m.LoadingPanel.transform);
        m.LoadingText = UI<Text>("LoadingText", m.LoadingPanel.transform);
        m.CoinsText = new[] { UI<Text>("CoinsText", m.MainPanel.transform), UI<Text>("StoreCoinsText", m.StorePanel.transform) };
        m.LevelsText = new[] { UI<Text>("LevelsText", m.MainPanel.transform) };
        m.MusicSlider = UI<Slider>("MusicSlider", m.SettingPanel.transform);
        m.SoundSlider = UI<Slider>("SoundSlider", m.SettingPanel.transform);
        m.SensitivitySlider = UI<Slider>("SensitivitySlider", m.SettingPanel.transform);
        m.AutomaticFiringToggle = UI<Toggle>("AutomaticFiringToggle", m.SettingPanel.transform);
        m.SoundMusicAudioSource = new[] { new GameObject("Music").AddComponent<AudioSource>(), new GameObject("Sound").AddComponent<AudioSource>() };
        m.SoundMusicAudioClip = Clips("MenuMusic", "Click");
        // Models and locks start active, while info and images start inactive. All four groups
        // share the Weapons indices.
        m.AllWeapons = Group("WeaponModels", m.StorePanel.transform, true, Weapons);
        m.WeaponsInfo = Group("WeaponsInfo", m.StorePanel.transform, false, Weapons);
        m.WeaponsImg = Group("WeaponsImg", m.StorePanel.transform, false, Weapons);
        m.WeaponLocks = Group("WeaponLocks", m.StorePanel.transform, true, Weapons);
        m.WeaponPrices = Prices;
        m.BuyWeaponButton = Make("BuyWeaponButton", m.StorePanel.transform);
        m.EquipeButton = Make("EquipeButton", m.StorePanel.transform);
        // LevelLocks[0] is LevelLock1 and holds 14 entries, while LevelsInfo[0] is LevelInfo0 and
        // holds 16 entries, so the two arrays are offset by one.
        m.LevelLocks = Group("LevelLocks", m.LevelManagerPanel.transform, true, Enumerable.Range(1, 14).Select(i => "LevelLock" + i).ToArray());
        m.LevelsInfo = Group("LevelsInfo", m.LevelManagerPanel.transform, false, Enumerable.Range(0, 16).Select(i => "LevelInfo" + i).ToArray());
        m.LockButton = Make("LockButton", m.LevelManagerPanel.transform);
        m.UnLockAllLevelsButton = Make("UnLockAllLevelsButton", m.LevelManagerPanel.transform);
    }

    /// <summary>
    /// Each point becomes a child named after the path and its index, e.g. "DinoPathA 0". With no
    /// points the path gets an empty waypoint array.
    /// </summary>
    static PathManager Path(string name, params Vector3[] points)
    {
        var path = new GameObject(name).AddComponent<PathManager>();
        path.waypoints = points.Select((p, i) => At(name + " " + i, p, path.transform).transform).ToArray();
        return path;
    }

    /// <summary>
    /// Animator and NavMeshAgent are always added first, then the given types in order.
    /// GetComponent returns the first match in attach order.
    /// </summary>
    static GameObject Creature(string name, Vector3 position, params System.Type[] types)
    {
        GameObject o = At(name, position);
        foreach (System.Type t in new[] { typeof(Animator), typeof(NavMeshAgent) }.Concat(types))
            o.AddComponent(t);
        return o;
    }

    /// <summary>
    /// Centres the box at half its height so it rests on the object's origin: size (1, 2, 1) gives
    /// centre y 1, spanning 0 to 2.
    /// </summary>
    static BoxCollider Box(GameObject o, Vector3 size)
    {
        var box = o.AddComponent<BoxCollider>();
        box.center = new Vector3(0, size.y / 2, 0);
        box.size = size;
        return box;
    }

    static void Level(int level)
    {
        // Every level builds the same layout. The level number only sets LevelIndex and, for level
        // 11, adds DinoChecking to the dinosaur.
        Transform hud = Make("HUD", null).transform;
        Text enemies = UI<Text>("EnemiesText", hud);
        // The label is tagged TotalEnemies, and its starting text of 2 equals the TotalEnemies set
        // on FPSPlayer below.
        enemies.gameObject.tag = "TotalEnemies";
        enemies.text = "2";
        Text timer = UI<Text>("TimerText", hud);
        // The TimeScript gets the Text on its own object as timer.
        timer.gameObject.AddComponent<TimeScript>().timer = timer;

        GameObject map = Make("Minimap", hud);
        map.AddComponent<Image>();
        map.AddComponent<InnerMap>();
        ((RectTransform)map.transform).sizeDelta = new Vector2(200, 150);
        Make("MapArrow", map.transform).AddComponent<MapArrow>();
        Make("Markers", map.transform).AddComponent<MarkerGroup>();

        // The fade object's own Image is its FadeImage, and it starts fully transparent.
        GameObject fade = Make("LevelLoadFade", null);
        fade.AddComponent<LevelLoadFade>().FadeImage = fade.AddComponent<Image>();
        fade.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        // Taken out of the scene before the load wakes anything, so this object itself never runs.
        // FPSPlayer instantiates copies of it on death, and Instantiate points each copy's
        // FadeImage at the copy's own Image, because that Image belongs to the cloned object.
        Engine.MakePrefab(fade);

        // The name must stay "FPS Player", since Program's move and shoot look the player up by
        // it.
        GameObject player = At("FPS Player", Vector3.zero);
        var fps = player.AddComponent<FPSPlayer>();
        fps.TotalEnemies = 2;
        fps.CoinsText = UI<Text>("CoinsText", hud);
        fps.levelLoadFadeObj = fade;
        // The damage box sits on its own child object, tagged PlayerDamagTag, and spans 1 by 2 by
        // 1 from the player's feet.
        Box(At("PlayerDamage", Vector3.zero, player.transform), new Vector3(1, 2, 1)).gameObject.tag = "PlayerDamagTag";
        // The camera sits 1.6 units above the player's origin and is tagged MainCamera.
        At("Main Camera", new Vector3(0, 1.6f, 0), player.transform).AddComponent<Camera>().gameObject.tag = "MainCamera";

        // Placed 200 units along x from the player, who starts at the origin.
        GameObject dino = Creature("Dinosaur", new Vector3(200, 0, 0), typeof(DinosaurControllerScript), typeof(navMove), typeof(CharacterDamage), typeof(AudioSource));
        var d = dino.GetComponent<DinosaurControllerScript>();
        d.Target = d.FPSPlayer = player;
        // Two paths; DinoPathA starts at the dinosaur's own position.
        d.WaypointsContainer = new[] { Path("DinoPathA", new Vector3(200, 0, 0), new Vector3(220, 0, 0), new Vector3(220, 0, 20)), Path("DinoPathB", new Vector3(180, 0, 0), new Vector3(180, 0, -20)) };
        d.Dinosounds = Clips("DinoBite", "DinoRoar", "DinoDeath", "DinoHurt");
        dino.GetComponent<CharacterDamage>().levelLoadFadeObj = fade;
        Box(dino, new Vector3(2, 3, 4));
        // Only level 11 adds DinoChecking to the dinosaur.
        if (level == 11)
            dino.AddComponent<DinoChecking>();

        GameObject soldier = Creature("Soldier", new Vector3(0, 0, 200), typeof(SoldierController), typeof(navMove), typeof(CharacterDamage), typeof(AudioSource));
        var s = soldier.GetComponent<SoldierController>();
        s.FpsPlayerObj = s.Target = player;
        s.RaycastObject = At("RaycastObject", new Vector3(0, 1, 0), soldier.transform);
        // Turned 180 degrees about y, so the ray object faces the soldier's local -z.
        s.RaycastObject.transform.localRotation = Quaternion.Euler(0, 180, 0);
        s.MuzzleFlash = At("MuzzleFlash", new Vector3(0, 1.4f, 0.8f), soldier.transform);
        s.MuzzleFlash.AddComponent<MuzzleFlashRotation>();
        // The first path is built empty, and its single waypoint is then set to the player's live
        // transform. The other two paths start at the soldier's own position.
        s.WaypointsContainer = new[] { Path("SoldierToPlayer"), Path("SoldierPatrolA", new Vector3(0, 0, 200), new Vector3(20, 0, 200)), Path("SoldierPatrolB", new Vector3(0, 0, 200), new Vector3(0, 0, 220)) };
        s.WaypointsContainer[0].waypoints = new[] { player.transform };
        s.SoldierAudioClip = Clips("Shot1", "Shot2", "Shot3", "Shot4", "Shot5");
        soldier.GetComponent<CharacterDamage>().levelLoadFadeObj = fade;
        Box(soldier, new Vector3(1, 2, 1));

        // The simple soldier stands at (-200, 0, 0) with only Player wired.
        Creature("SimpleSoldier", new Vector3(-200, 0, 0), typeof(SoldierSimpleController)).GetComponent<SoldierSimpleController>().Player = player;
        Zombie("Zombie", new Vector3(0, 0, -150), player);
        // Eating mode is switched on and the player is the target.
        var eating = Creature("EatingZombie", new Vector3(-100, 0, -100), typeof(ZombieController2)).GetComponent<ZombieController2>();
        eating.ZombieEatingMode = true;
        eating.Target = player;
        // Built, then deactivated, so the scene load does not wake it; it is held in the spawner's
        // array.
        GameObject wave = Zombie("ZombieWave", new Vector3(150, 0, -150), player);
        wave.SetActive(false);
        var spawner = new GameObject("ZombieSpawner").AddComponent<ZombiesInstatiation>();
        spawner.ZombiesArray = new[] { wave };
        spawner.TatalEnemiesText = enemies;
        spawner.zombieActivationNo = 1;

        // Tagged ScriptManager so FPSPlayer.MissionCompleteFunc can find it by tag and read
        // LevelIndex. Level N makes completion store N + 1; level 14 gives 15, which is past 14
        // and is not stored.
        var extra = new GameObject("ScriptManager").AddComponent<ExtraWork>();
        extra.gameObject.tag = "ScriptManager";
        extra.LevelIndex = level;
        extra.SpecificDino = dino;
    }

    /// <summary>
    /// Rigidbody and ZombieMovement follow Animator and NavMeshAgent. FpsPlayerObj, Target and
    /// player all get the same player object, and Zombie is the zombie's own transform.
    /// </summary>
    static GameObject Zombie(string name, Vector3 position, GameObject player)
    {
        GameObject zombie = Creature(name, position, typeof(Rigidbody), typeof(ZombieMovement));
        var z = zombie.GetComponent<ZombieMovement>();
        z.FpsPlayerObj = z.Target = z.player = player;
        z.Zombie = zombie.transform;
        return zombie;
    }
}
