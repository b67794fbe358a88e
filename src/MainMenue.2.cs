/*
 * Runs the main menu: it switches UI panels, stores coins, settings, weapon ownership and level
 * progress in PlayerPrefs, shows ads through AdsManager and loads game scenes in the background.
 * Awake fills in missing defaults. Start then calls WeaponsInHand to rebuild locks, sliders and
 * coin labels from the saved values. Update saves the rewarded-video cooldown and live settings
 * every frame. Buttons call the public methods, which share state through PlayerPrefs and a few
 * fields: WeaponIndex and WeaponName are set while browsing and then read by the buy and equip
 * methods. The Coins field is a cache of the "PlayerCoins" key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MainMenue : MonoBehaviour
{
    /// <summary>
    /// Indexed by the number the equip buttons pass in; the GameObject's name is what gets saved as
    /// "CurrentWeapon".
    /// </summary>
    public GameObject[] AllWeapons;

    /// <summary>
    /// In-memory copy of the "PlayerCoins" key; CoinsTextFunc reloads it from PlayerPrefs, so any
    /// change must be saved there first or it is lost.
    /// </summary>
    public int Coins = 200;   // just I gave some coins for player to buy guns

    /// <summary>
    /// Static, so the chosen level survives the scene load that uses it; the same number is used
    /// both as the LevelsInfo index and as the scene build index.
    /// </summary>
    public static int LevelNo = 1;
    public GameObject MainPanel;
    public GameObject LevelManagerPanel;
    public GameObject SettingPanel;
    public GameObject StorePanel;
    public GameObject InAppPanel;
    public GameObject LoadingPanel;
    public GameObject VaultPanel;
    public GameObject UnEquipedPanel;
    public Slider Sliderbar;
    public Text LoadingText;
    /// <summary>
    /// Set when the in-app panel is opened from the store side, so BackFunc returns to the store
    /// instead of the main panel and then clears it.
    /// </summary>
    public bool InappBackBool;

    public GameObject[] WeaponsArray;
    /// <summary>
    /// Slot currently shown in the weapon browser; it indexes WeaponPrices, WeaponLocks, WeaponsImg
    /// and WeaponsInfo together, so those arrays must share one order.
    /// </summary>
    public int WeaponIndex;

    public Vector3[] WeaponInfoValues;
    public Text[] WeaponInfoText;
    public Text WeaponNameText;
    public GameObject FreeImage;

    public GameObject QuitPanel;

    public Text[] CoinsText;

    /// <summary>
    /// Parallel to the weapon slots; BuyWeaponFunc compares WeaponPrices[WeaponIndex] with Coins.
    /// </summary>
    public int[] WeaponPrices;

    public GameObject DonotEnoughCoinsPanel;

    public GameObject[] Lock;

    public GameObject[] LevelsInfo;
    /// <summary>
    /// Element 0 is the music clip played at startup and element 1 is the click sound played by
    /// nearly every button.
    /// </summary>
    public AudioClip[] SoundMusicAudioClip;
    /// <summary>
    /// Element 0 plays music and is driven by MusicSlider; element 1 plays effects and is driven by
    /// SoundSlider.
    /// </summary>
    public AudioSource[] SoundMusicAudioSource;
    public Slider MusicSlider;
    public Slider SoundSlider;
    public Slider SensitivitySlider;
    public Toggle AutomaticFiringToggle;
    /// <summary>
    /// Element i hides level i; WeaponsInHand hides the first "LevelCompletes" of them, so the
    /// array needs at least as many entries as that value can reach, which is 14 after the
    /// unlock-all purchase.
    /// </summary>
    public GameObject[] LevelLocks;

    /// <summary>
    /// Seconds left before rewarded videos are offered again; it counts down every frame and is
    /// saved as "DelayTime" so it carries over between sessions.
    /// </summary>
    public float delayInUnityRewarded;

    public GameObject NetworkError;
    public Text CheckVaulles;
    public GameObject GamePromotionPanel;
    public GameObject[] WeaponsInfo;

    public GameObject BuyWeaponButton;

    /// <summary>
    /// Must exactly match one of the per-weapon PlayerPrefs keys such as "AK47" or "Frag Grenade";
    /// otherwise BuyWeaponFunc matches nothing and spends no coins.
    /// </summary>
    public string WeaponName;

    /// <summary>
    /// Slot i matches the i-th ownership key in WeaponsInHand, and each object's name is used as a
    /// PlayerPrefs key in NextFunc and PreviousFunc.
    /// </summary>
    public GameObject[] WeaponLocks;
    public Text[] LevelsText;
    public GameObject FeaturePanel;
    public GameObject LockButton;

    public GameObject UnLockAllLevelsButton;

    public GameObject[] WeaponsImg;
    public GameObject EquipeButton;

    void Awake()
    {

        // Only missing keys get a value here, so volumes the player has already set are kept.
        if (!PlayerPrefs.HasKey("MusicValue"))
        {
            PlayerPrefs.SetFloat("MusicValue", 1);
        }

        if (!PlayerPrefs.HasKey("SoundValue"))
        {

            PlayerPrefs.SetFloat("SoundValue", 1);
        }

        // GetFloat returns 0 for a missing key, so this test covers both a first run and any saved
        // value below 0.3 and resets them to 4.
        if (PlayerPrefs.GetFloat("GameSensitivityFinal") < 0.3f)
        {

            PlayerPrefs.SetFloat("GameSensitivityFinal", 4);
        }
        if (!PlayerPrefs.HasKey("AutomaticFiringbool"))
        {
            PlayerPrefs.SetInt("AutomaticFiringbool", 1);
            AutomaticFiringToggle.isOn = true;
        }

        // Reaching 14 completed levels, whether by play or by the unlock-all purchase, removes
        // every level lock and the unlock button.
        if (PlayerPrefs.GetInt("LevelCompletes") >= 14)
        {
            UnLockAllLevelsButton.SetActive(false);
            foreach (GameObject g in LevelLocks)
            {
                g.SetActive(false);
            }
        }

        // An empty or spent balance is refilled to 100 coins, which also overrides the field's 200
        // initial value.
        if (PlayerPrefs.GetInt("PlayerCoins") <= 0)
        {
            Coins = 100;
            PlayerPrefs.SetInt("PlayerCoins", Coins);
        }

    }

    // Use this for initialization
    void Start()
    {
        // Resume the cooldown from where it was saved, so leaving the menu does not reset the
        // wait.
        delayInUnityRewarded = PlayerPrefs.GetFloat("DelayTime");
        Time.timeScale = 1;
        // This runs before "LevelCompletes" is raised to 1 below, so on a very first run the level
        // loop unlocks nothing; WeaponsInHand unlocks level slot 0 explicitly to cover that case.
        WeaponsInHand();
        // A value of 1 means the menu should open straight on the store; it is cleared right away
        // so later visits open on the main panel.
        if (PlayerPrefs.GetInt("PlaymodeStore") == 1)
        {
            StorePanel.SetActive(true);
            MainPanel.SetActive(false);
            PlayerPrefs.SetInt("PlaymodeStore", 0);

        }
        if (PlayerPrefs.GetInt("LevelCompletes") <= 0)
        {
            PlayerPrefs.SetInt("LevelCompletes", 1);
        }

        LevelsTextFunc();


    }

    // Update is called once per frame
    void Update()
    {

        // Time.deltaTime is in seconds, so a 900 cooldown lasts about 15 minutes of menu time; the
        // value keeps going below zero, and any value of 0 or less means ready.
        delayInUnityRewarded = delayInUnityRewarded - Time.deltaTime;
        PlayerPrefs.SetFloat("DelayTime", delayInUnityRewarded);
        // Slider values are pushed into the audio sources and PlayerPrefs on every frame while the
        // settings panel is open, so there is no separate save button.
        if (SettingPanel.activeSelf)
        {
            SoundMusicAudioSource[0].volume = MusicSlider.value;
            SoundMusicAudioSource[1].volume = SoundSlider.value;
            PlayerPrefs.SetFloat("MusicValue", SoundMusicAudioSource[0].volume);
            SoundMusicAudioSource[0].loop = true;
            PlayerPrefs.SetFloat("SoundValue", SoundMusicAudioSource[1].volume);
            PlayerPrefs.SetFloat("GameSensitivityFinal", SensitivitySlider.value);
        }
        if (MainPanel.activeSelf)
        {
            // The Android back button arrives as Escape; here it opens the quit dialog, but only
            // from the main panel.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                QuitFunc(1);

            }
        }
    }

    /// <summary>
    /// Index names the button that was pressed; each string branch is checked separately, and a
    /// string that matches no branch only plays the click.
    /// </summary>
    public void PlayFunc(string Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (Index == "MainPanelPlay")
        {
            Time.timeScale = 1;
            LevelManagerPanel.SetActive(true);
            MainPanel.SetActive(false);
        }
        // Loads build index 1 directly instead of the selected level, and mutes music while
        // loading.
        if (Index == "StorePanelPlay")
        {
            LoadingPanel.SetActive(true);
            SoundMusicAudioSource[0].mute = true;
            StartCoroutine(AsynchronousLoad(1));
            StorePanel.SetActive(false);
        }
     
        if (Index == "VaultPanelPlay")
        {
            LevelManagerPanel.SetActive(true);
            StorePanel.SetActive(false);
            VaultPanel.SetActive(false);
            Time.timeScale = 1;
        }
        if (Index == "LevelManagerPanelPlay")
        {

            LoadingPanel.SetActive(true);
            SoundMusicAudioSource[0].mute = true;
            // LevelNo must already have been set by LevelsFunc; it is used as the scene build
            // index.
            StartCoroutine(AsynchronousLoad(LevelNo));
            LevelManagerPanel.SetActive(false);
            Time.timeScale = 1;
            // An "AdsRemove" value of 1 means ads were bought off; otherwise an ad is shown and
            // the banner hidden as the level loads.
            if (PlayerPrefs.GetInt("AdsRemove") == 0)
            {
                AdsManager.Instance.ShowUnityAdmob();
                AdsManager.Instance.HideBanner();
            }
        }
    }

    /// <summary>
    /// Settings opens on top of whichever panel is active without hiding it; BackFunc relies on
    /// that to find the panel to return to.
    /// </summary>
    public void SettingPanelFunc()
    {
        if (MainPanel.activeSelf)
        {
            SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
            SettingPanel.SetActive(true);
            if (PlayerPrefs.GetInt("AdsRemove") == 0)
            {
                AdsManager.Instance.ShowUnityAdmob();
            }
        }
        if (StorePanel.activeSelf)
        {
            SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
            SettingPanel.SetActive(true);
        }

        if (LevelManagerPanel.activeSelf)
        {
            SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
            SettingPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Index 0 opens the store from the level list and 1 opens it from the main panel.
    /// </summary>
    public void StorePanelFunc(int Index)
    {
        if (Index == 0)
        {
            StorePanel.SetActive(true);
            LevelManagerPanel.SetActive(false);
            MainPanel.SetActive(false);
        }
        if (Index == 1)
        {
            StorePanel.SetActive(true);
            MainPanel.SetActive(false);
        }

    }

    public void InAppPanelFunc(string Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (Index == "MainMenueInApp")
        {
            InAppPanel.SetActive(true);
            MainPanel.SetActive(false);
        }
        if (Index == "StorePanelInApp")
        {
            InAppPanel.SetActive(true);
            StorePanel.SetActive(false);
            InappBackBool = true;
        }
        // This branch and "LevelSelectionInApp" do the same thing: they close the coin warning and
        // the store and set the flag that sends Back to the store.
        if (Index == "DonotEnoughCoinsPanelInApp")
        {
            InAppPanel.SetActive(true);
            DonotEnoughCoinsPanel.SetActive(false);
            StorePanel.SetActive(false);
            InappBackBool = true;
        }
        if (Index == "LevelSelectionInApp")
        {
            InAppPanel.SetActive(true);
            DonotEnoughCoinsPanel.SetActive(false);
            StorePanel.SetActive(false);
            InappBackBool = true;
        }
    }

    /// <summary>
    /// Shows loading progress for a scene given by build index.
    /// </summary>
    IEnumerator AsynchronousLoad(int scene)
    {
        // Waiting one frame lets the loading panel, which was just enabled, draw before the load
        // starts.
        yield return null;
        AsyncOperation ao = SceneManager.LoadSceneAsync(scene);

        while (!ao.isDone)
        {
            // Unity reports progress up to 0.9 while loading and holds there until the scene
            // activates, so dividing by 0.9 maps that range to 0 to 1; for example 0.45 becomes
            // 0.5 and shows "50 %".
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            LoadingText.text = Mathf.RoundToInt(progress * 100) + " %";
            Sliderbar.value = progress;
            yield return null;
        }

    }

    public void BackFunc(string Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (Index == "LevelManagerBack")
        {
            MainPanel.SetActive(true);
            LevelManagerPanel.SetActive(false);
            if (PlayerPrefs.GetInt("AdsRemove") == 0)
            {
                AdsManager.Instance.ShowUnityAdmob();
            }
        }
        // The settings panel sits over one of these panels, so the active panel tells where to
        // return; with no matching panel active, settings stays open.
        if (Index == "SettingPanelBack" && LevelManagerPanel.activeSelf == true)
        {
            LevelManagerPanel.SetActive(true);
            SettingPanel.SetActive(false);

        }
        if (Index == "SettingPanelBack" && MainPanel.activeSelf == true)
        {
            MainPanel.SetActive(true);
            SettingPanel.SetActive(false);
        }
        if (Index == "SettingPanelBack" && StorePanel.activeSelf == true)
        {
            StorePanel.SetActive(true);
            SettingPanel.SetActive(false);
        }
        // With the level list active the in-app panel is only an overlay and just closes;
        // otherwise the flag picks the store or the main panel.
        if (Index == "InAppBack" && LevelManagerPanel.activeSelf == false)
        {
            if (InappBackBool == false)
            {
                MainPanel.SetActive(true);
                InAppPanel.SetActive(false);
            }
            else
            {
                StorePanel.SetActive(true);
                InAppPanel.SetActive(false);
                InappBackBool = false;
            }

        }
        if (Index == "InAppBack" && LevelManagerPanel.activeSelf == true)
        {

            InAppPanel.SetActive(false);
        }
        if (Index == "StorePanelBack")
        {
            MainPanel.SetActive(true);
            StorePanel.SetActive(false);
        }
        // When the flag is set, both panels close and the flag is cleared, so the in-app panel
        // opened beside them stays in front.
        if (Index == "DonotEnoughCoinsPanelBack")
        {
            if (InappBackBool == false)
            {
                DonotEnoughCoinsPanel.SetActive(false);
                StorePanel.SetActive(true);
            }
            else
            {
                DonotEnoughCoinsPanel.SetActive(false);
                StorePanel.SetActive(false);
                InappBackBool = false;
            }
        }
        if (Index == "VaultPanelBack")
        {
            StorePanel.SetActive(true);
            VaultPanel.SetActive(false);

        }

        if (Index == "UnEquipedPanelBack")
        {

            UnEquipedPanel.SetActive(false);

        }


    }
    public void StoreBuyingFunc(int Index)
    {
    }

    /// <summary>
    /// Selects a level: it stores the number in the static LevelNo and shows only that level's info
    /// card; for example level 3 shows LevelsInfo[3] and later loads build index 3.
    /// </summary>
    public void LevelsFunc(int level)
    {



        // Hides the lock overlay that LevelLockFunc shows for locked levels.
        LockButton.SetActive(false);


        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        LevelNo = level;

        Time.timeScale = 1;
        foreach (GameObject g in LevelsInfo)
        {
            g.SetActive(false);
        }
        LevelsInfo[level].SetActive(true);


    }
    

    /// <summary>
    /// q is 1 to open the quit dialog, 2 to cancel it and 3 to quit; every call saves the coin
    /// balance first.
    /// </summary>
    public void QuitFunc(int q)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        PlayerPrefs.SetInt("PlayerCoins", Coins);
        if (q == 1)
        {
            QuitPanel.SetActive(true);
            MainPanel.SetActive(false);
        }
        if (q == 2)
        {
            QuitPanel.SetActive(false);
            MainPanel.SetActive(true);
            if (PlayerPrefs.GetInt("AdsRemove") == 0)
            {
                AdsManager.Instance.ShowUnityAdmob();
            }
        }
        if (q == 3)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Does no balance check of its own, so callers must check first as BuyWeaponFunc does; for
    /// example 200 coins and a price of 150 leave 50 saved.
    /// </summary>
    public void WeaponBuyFunc()
    {
        Coins = Coins - WeaponPrices[WeaponIndex];

        PlayerPrefs.SetInt("PlayerCoins", Coins);
        CoinsTextFunc();

    }
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady())
        {
			AdsManager.Instance.ShowUnityAdmob();

            // The bonus is written to PlayerPrefs directly; CoinsTextFunc then reloads the Coins
            // field from it.
            PlayerPrefs.SetInt("PlayerCoins", PlayerPrefs.GetInt("PlayerCoins") + 200);
            CoinsTextFunc();

        }
    }

    public void CoinsTextFunc()
    {
        // PlayerPrefs is the source of the balance, so this both refreshes the labels and resyncs
        // the field.
        Coins = PlayerPrefs.GetInt("PlayerCoins");
        foreach (Text t in CoinsText)
        {
            t.text = string.Format("{0}", Coins);
        }
    }

    /// <summary>
    /// The cost argument selects the purchase by comparison with fixed values; a value that matches
    /// nothing changes no balance but still re-saves Coins and refreshes the labels.
    /// </summary>
    public void CoinsBuying(float cost)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);



        if (cost == 4.98f)
        {
            PlayerPrefs.SetInt("AdsRemove", 1);

        }
        else if (cost == 1.49f)
        {
            // For example a 1.99 purchase with 300 coins gives 10300, which is saved below.
            Coins = Coins + 5000;

        }
        else if (cost == 1.99f)
        {
            Coins = Coins + 10000;


        }
        else if (cost == 2.99f)
        {
            Coins = Coins + 20000;
        }

        else if (cost == 100)
        {
            // This is the 100-coin reward that ShowUnityVideoAsRewarded grants.
            Coins = Coins + 100;


        }
        else if (cost == 4.99f)
        {
            // Setting completed levels to 14 meets the unlock-all threshold that Awake also
            // checks, so the locks are hidden right away in this session too.
            PlayerPrefs.SetInt("LevelCompletes", 14);



            if (PlayerPrefs.GetInt("LevelCompletes") >= 14)
            {
                UnLockAllLevelsButton.SetActive(false);
                foreach (GameObject g in LevelLocks)
                {
                    g.SetActive(false);
                }
            }

        }
        PlayerPrefs.SetInt("PlayerCoins", Coins);
        CoinsTextFunc();
    }

    public void VaultFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        VaultPanel.SetActive(true);
        StorePanel.SetActive(false);
    }
    /// <summary>
    /// Writes default values for every weapon key, settings and progress, and leaves only M1911
    /// owned and equipped. The current Coins value is saved as it is, so the balance is kept.
    /// </summary>
    public void ResetFunc()
    {
        PlayerPrefs.SetInt("M1911", 1);
        PlayerPrefs.SetInt("Shotgun", 0);
        PlayerPrefs.SetInt("MP5", 0);
        PlayerPrefs.SetInt("AK47", 0);
        PlayerPrefs.SetInt("M4", 0);
        PlayerPrefs.SetInt("Sniper", 0);
        PlayerPrefs.SetInt("Frag Grenade", 0);
        PlayerPrefs.SetInt("Shield", 0);
        PlayerPrefs.SetInt("Map", 0);
        PlayerPrefs.SetInt("Zoom", 0);
        PlayerPrefs.SetInt("Knife", 0);
        WeaponName = "M1911";
        PlayerPrefs.SetString("CurrentWeapon", WeaponName);
        PlayerPrefs.SetInt("PlaymodeStore", 0);
        PlayerPrefs.SetInt("PlayerCoins", Coins);
        PlayerPrefs.SetInt("LevelCompletes", 1);
        PlayerPrefs.SetInt("AdsRemove", 0);
        PlayerPrefs.SetFloat("MusicValue", 1);
        SoundMusicAudioSource[0].volume = PlayerPrefs.GetFloat("MusicValue");
        MusicSlider.value = SoundMusicAudioSource[0].volume;
        PlayerPrefs.SetFloat("SoundValue", 1);
        SoundMusicAudioSource[1].volume = PlayerPrefs.GetFloat("SoundValue");
        SoundSlider.value = SoundMusicAudioSource[1].volume;
        PlayerPrefs.SetInt("AutomaticFiringbool", 1);
        AutomaticFiringToggle.isOn = true;
        PlayerPrefs.SetFloat("GameSensitivityFinal", 4);
        PlayerPrefs.SetInt("UnLockAllLevels", 0);

    }

    public void UnEquipedWeaponsFunc(int Index)
    {
        // Buttons pass 1-based numbers, so for example button 3 selects slot 2.
        WeaponIndex = Index - 1;
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        UnEquipedPanel.SetActive(true);

    }

    public void EquipedWeaponsFunc(int Index)
    {

        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        // The weapon object's name is saved as the value, so renaming that object changes what
        // gets stored.
        PlayerPrefs.SetString("CurrentWeapon", AllWeapons[Index].name);

    }

    public void StoreUnEquipedPanelFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        StorePanel.SetActive(true);
        UnEquipedPanel.SetActive(false);
        VaultPanel.SetActive(false);
        StoreBuyingFunc(1);

    }

    /// <summary>
    /// Makes sure slot 0 is owned, unlocked and equipped.
    /// </summary>
    public void DefaultPlayerWeapon()
    {
        PlayerPrefs.SetInt("M1911", 1);
        WeaponLocks[0].SetActive(false);
        PlayerPrefs.SetString("CurrentWeapon", AllWeapons[0].name);

    }

    /// <summary>
    /// Rebuilds the menu from PlayerPrefs. Each owned weapon key hides its lock in WeaponLocks, in
    /// the order M1911 to Knife for slots 0 to 10. Slot 0 is then shown as the selected, owned
    /// weapon. Coins, level locks, sliders, the firing toggle and the unlock-all button are
    /// restored after that.
    /// </summary>
    public void WeaponsInHand()
    {

        if (PlayerPrefs.GetInt("M1911") == 1)
        {
            BuyWeaponButton.SetActive(false);
            EquipeButton.SetActive(true);
            WeaponLocks[0].SetActive(false);


        }
        if (PlayerPrefs.GetInt("Shotgun") == 1)
        {
            WeaponLocks[1].SetActive(false);
            BuyWeaponButton.SetActive(false);
            EquipeButton.SetActive(true);
        }
        if (PlayerPrefs.GetInt("MP5") == 1)
        {
            WeaponLocks[2].SetActive(false);
            BuyWeaponButton.SetActive(false);
            EquipeButton.SetActive(true);
        }
        if (PlayerPrefs.GetInt("AK47") == 1)
        {
            WeaponLocks[3].SetActive(false);
            BuyWeaponButton.SetActive(false);
            EquipeButton.SetActive(true);
        }
        if (PlayerPrefs.GetInt("M4") == 1)
        {
            WeaponLocks[4].SetActive(false);
            BuyWeaponButton.SetActive(false);
            EquipeButton.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Sniper") == 1)
        {
            WeaponLocks[5].SetActive(false);
            BuyWeaponButton.SetActive(false);
            EquipeButton.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Frag Grenade") == 1)
        {
            WeaponLocks[6].SetActive(false);
            BuyWeaponButton.SetActive(false);
            EquipeButton.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Shield") == 1)
        {
            WeaponLocks[7].SetActive(false);
            BuyWeaponButton.SetActive(false);
            EquipeButton.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Map") == 1)
        {
            WeaponLocks[8].SetActive(false);
            BuyWeaponButton.SetActive(false);
            EquipeButton.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Zoom") == 1)
        {
            WeaponLocks[9].SetActive(false);
            BuyWeaponButton.SetActive(false);
            EquipeButton.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Knife") == 1)
        {
            WeaponLocks[10].SetActive(false);
            BuyWeaponButton.SetActive(false);
            EquipeButton.SetActive(true);
        }

        // Whatever was saved, slot 0 and level 0 always start unlocked, and the browser opens on
        // slot 0 with Equip showing.
        WeaponLocks[0].SetActive(false);
        LevelLocks[0].SetActive(false);

        WeaponsImg[0].SetActive(true);
        BuyWeaponButton.SetActive(false);
        EquipeButton.SetActive(true);
        WeaponsInfo[0].SetActive(true);
        LockButton.SetActive(false);


        Coins = PlayerPrefs.GetInt("PlayerCoins");
        CoinsTextFunc();
        // Hides one lock for each completed level; for example "LevelCompletes" = 3 hides
        // LevelLocks[0] to [2].
        for (int i = 0; i < PlayerPrefs.GetInt("LevelCompletes"); i++)
        {
            LevelLocks[i].SetActive(false);
        }
        SensitivitySlider.value = PlayerPrefs.GetFloat("GameSensitivityFinal");
        SoundMusicAudioSource[0].volume = PlayerPrefs.GetFloat("MusicValue");
        MusicSlider.value = SoundMusicAudioSource[0].volume;
        // The menu music is started from here with PlayOneShot on the music source.
        SoundMusicAudioSource[0].PlayOneShot(SoundMusicAudioClip[0]);
        SoundMusicAudioSource[1].volume = PlayerPrefs.GetFloat("SoundValue");
        SoundSlider.value = SoundMusicAudioSource[1].volume;
        // After this call M1911 is always recorded as owned.
        PlayerPrefs.SetInt("M1911", 1);
        if (PlayerPrefs.GetInt("AutomaticFiringbool") == 1)
        {
            AutomaticFiringToggle.isOn = true;
        }
        else
        {
            AutomaticFiringToggle.isOn = false;
        }
        if(PlayerPrefs.GetInt("UnLockAllLevels") ==  1)
        {
            UnLockAllLevelsButton.SetActive(false);
        }

    }

    public void RateUsFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.shootergame");
    }

    public void MoreGamesFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void DefaultSliderValues()
    {
        MusicSlider.value = 1;
        SoundSlider.value = 1;
        SensitivitySlider.value = 4;
        PlayerPrefs.SetInt("AutomaticFiringbool", 1);
        AutomaticFiringToggle.isOn = true;
    }

    /// <summary>
    /// Shows the chosen level's info card with the lock overlay, the opposite of LevelsFunc.
    /// </summary>
    public void LevelLockFunc(int Index)
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        LockButton.SetActive(true);

        foreach (GameObject g in LevelsInfo)
        {
            g.SetActive(false);
        }
        LevelsInfo[Index].SetActive(true);
    }

    public void AutomaticFiringToggleFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (AutomaticFiringToggle.isOn)
        {
            PlayerPrefs.SetInt("AutomaticFiringbool", 1);
        }
        else
        {
            PlayerPrefs.SetInt("AutomaticFiringbool", 0);
        }
    }

    /// <summary>
    /// Allows three rewarded videos per round, each worth 100 coins, then a 900-second cooldown.
    /// Trace: presses 1 to 3 raise "CountUnityVideo" to 3 and pay out. Press 4 starts the cooldown
    /// with no message. Presses during the cooldown show the error panel and reset the count to 0,
    /// so once the timer runs out a new round of three begins.
    /// </summary>
    public void ShowUnityVideoAsRewarded()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        if (delayInUnityRewarded <= 0)
        {
            if (PlayerPrefs.GetInt("CountUnityVideo") < 3)
            {

                if (Advertisement.IsReady())
                {

                    // The count is increased before the ad is shown, so a video that fails to play
                    // still uses up one of the three.
                    int i = PlayerPrefs.GetInt("CountUnityVideo");
                    i += 1;
                    PlayerPrefs.SetInt("CountUnityVideo", i);

                    AdsManager.Instance.ShowUnityAdd();
                    CoinsBuying(100);
                }
                else
                {
                    NetworkError.SetActive(true);
                }
            }
            else
            {
                // The cooldown is saved first, then read back so that the field and PlayerPrefs
                // agree.
                PlayerPrefs.SetFloat("DelayTime", 900);
                delayInUnityRewarded = PlayerPrefs.GetFloat("DelayTime");
            }
        }
        else
        {
            NetworkError.SetActive(true);
            PlayerPrefs.SetInt("CountUnityVideo", 0);
        }
    }

    public void OkNetworkErroFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        NetworkError.SetActive(false);

    }

    public void GamePromtionsFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        GamePromotionPanel.SetActive(true);
    }

    public void BackGamePromtionsFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        GamePromotionPanel.SetActive(false);
    }

    /// <summary>
    /// Shows the info card for the tapped slot and offers Buy only when that slot's weapon key
    /// reads 0; the if/else chain pairs index 0 to 10 with the keys M1911 to Knife.
    /// </summary>
    public void WeapnLockFunc(int Index)
    {

        foreach (GameObject g in WeaponsInfo)
        {
            g.SetActive(false);
        }
        WeaponsInfo[Index].SetActive(true);

        BuyWeaponButton.SetActive(false);

        if (PlayerPrefs.GetInt("M1911") == 0 && Index == 0)
        {
            BuyWeaponButton.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Shotgun") == 0 && Index == 1)
        {
            BuyWeaponButton.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("MP5") == 0 && Index == 2)
        {
            BuyWeaponButton.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("AK47") == 0 && Index == 3)
        {
            BuyWeaponButton.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("M4") == 0 && Index == 4)
        {
            BuyWeaponButton.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("Sniper") == 0 && Index == 5)
        {
            BuyWeaponButton.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("Frag Grenade") == 0 && Index == 6)
        {
            BuyWeaponButton.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("Shield") == 0 && Index == 7)
        {
            BuyWeaponButton.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("Map") == 0 && Index == 8)
        {
            BuyWeaponButton.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("Zoom") == 0 && Index == 9)
        {
            BuyWeaponButton.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("Knife") == 0 && Index == 10)
        {
            BuyWeaponButton.SetActive(true);

        }


        // The info card's GameObject name becomes the key that BuyWeaponFunc matches, so card
        // names must equal the weapon keys.
        WeaponName = WeaponsInfo[Index].name;
        WeaponIndex = Index;
    }

    public void BuyWeaponFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        // Not enough coins opens the warning and stops, so no later branch can make the balance go
        // negative.
        if (WeaponPrices[WeaponIndex] > Coins)
        {
            DonotEnoughCoinsPanel.SetActive(true);

            return;
        }

        // WeaponName picks the ownership key to set; WeaponIndex picks the lock and the price, so
        // both must point at the same weapon.
        if (WeaponName == "M1911" && WeaponPrices[WeaponIndex] <= Coins)
        {
            PlayerPrefs.SetInt("M1911", 1);
            BuyWeaponButton.SetActive(false);
            WeaponLocks[WeaponIndex].SetActive(false);
            WeaponBuyFunc();
        }
        else if (WeaponName == "Shotgun" && WeaponPrices[WeaponIndex] <= Coins)
        {
            PlayerPrefs.SetInt("Shotgun", 1);
            BuyWeaponButton.SetActive(false);
            WeaponLocks[WeaponIndex].SetActive(false);
            WeaponBuyFunc();
        }
        else if (WeaponName == "MP5" && WeaponPrices[WeaponIndex] <= Coins)
        {
            PlayerPrefs.SetInt("MP5", 1);
            BuyWeaponButton.SetActive(false);
            WeaponLocks[WeaponIndex].SetActive(false);
            WeaponBuyFunc();
        }
        else if (WeaponName == "AK47" && WeaponPrices[WeaponIndex] <= Coins)
        {
            PlayerPrefs.SetInt("AK47", 1);
            BuyWeaponButton.SetActive(false);
            WeaponLocks[WeaponIndex].SetActive(false);
            WeaponBuyFunc();
        }
        else if (WeaponName == "M4" && WeaponPrices[WeaponIndex] <= Coins)
        {
            PlayerPrefs.SetInt("M4", 1);
            BuyWeaponButton.SetActive(false);
            WeaponLocks[WeaponIndex].SetActive(false);
            WeaponBuyFunc();
        }
        else if (WeaponName == "Sniper" && WeaponPrices[WeaponIndex] <= Coins)
        {
            PlayerPrefs.SetInt("Sniper", 1);
            BuyWeaponButton.SetActive(false);
            WeaponLocks[WeaponIndex].SetActive(false);
            WeaponBuyFunc();
        }
        else if (WeaponName == "Frag Grenade" && WeaponPrices[WeaponIndex] <= Coins)
        {
            PlayerPrefs.SetInt("Frag Grenade", 1);
            BuyWeaponButton.SetActive(false);
            WeaponLocks[WeaponIndex].SetActive(false);
            // Frag Grenade, Shield, Map and Zoom also open the feature panel after purchase; the
            // other weapons do not.
            FeaturePanel.SetActive(true);
            WeaponBuyFunc();
        }
        else if (WeaponName == "Shield" && WeaponPrices[WeaponIndex] <= Coins)
        {
            PlayerPrefs.SetInt("Shield", 1);
            BuyWeaponButton.SetActive(false);
            WeaponLocks[WeaponIndex].SetActive(false);
            FeaturePanel.SetActive(true);
            WeaponBuyFunc();
        }
        else if (WeaponName == "Map" && WeaponPrices[WeaponIndex] <= Coins)
        {
            PlayerPrefs.SetInt("Map", 1);
            BuyWeaponButton.SetActive(false);
            WeaponLocks[WeaponIndex].SetActive(false);
            FeaturePanel.SetActive(true);
            WeaponBuyFunc();
        }
        else if (WeaponName == "Zoom" && WeaponPrices[WeaponIndex] <= Coins)
        {
            PlayerPrefs.SetInt("Zoom", 1);
            BuyWeaponButton.SetActive(false);
            FeaturePanel.SetActive(true);
            WeaponLocks[WeaponIndex].SetActive(false);
            WeaponBuyFunc();
        }
        else if (WeaponName == "Knife" && WeaponPrices[WeaponIndex] <= Coins)
        {
            PlayerPrefs.SetInt("Knife", 1);
            BuyWeaponButton.SetActive(false);
            WeaponLocks[WeaponIndex].SetActive(false);
            WeaponBuyFunc();
        }

    }

    /// <summary>
    /// Map, Zoom and Frag Grenade only open the feature panel; every other name, Shield included,
    /// is saved straight away as "CurrentWeapon".
    /// </summary>
    public void WeaponSelectionFunc(int Index)
    {
        foreach (GameObject g in WeaponsInfo)
        {
            g.SetActive(false);
        }
        WeaponsInfo[Index].SetActive(true);

        BuyWeaponButton.SetActive(false);

        WeaponName = WeaponsInfo[Index].name;

        if (WeaponName == "Map")
        {
            FeaturePanel.SetActive(true);
        }
        else if (WeaponName == "Zoom")
        {
            FeaturePanel.SetActive(true);
        }
        else if (WeaponName == "Frag Grenade")
        {
            FeaturePanel.SetActive(true);
        }
        else
        {
            WeaponName = WeaponsInfo[Index].name;

            PlayerPrefs.SetString("CurrentWeapon", WeaponName);
        }


    }

    public void PlaystoreFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        LevelManagerPanel.SetActive(true);
        StorePanel.SetActive(false);
    }

    public void EquipeWeaponFunc()
    {

    }

    public void OkFeatureButtonFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        FeaturePanel.SetActive(false);
    }

    /// <summary>
    /// Every level label shows the same "LevelCompletes" count.
    /// </summary>
    public void LevelsTextFunc()
    {
        foreach (Text t in LevelsText)
        {
            t.text = string.Format("{0}", PlayerPrefs.GetInt("LevelCompletes"));
        }

    }

    /// <summary>
    /// Adds 10 coins and saves them before the ad is shown, so the labels update at once.
    /// </summary>
    public void FreeCoinsFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        if (Advertisement.IsReady())
        {
            Coins += 10;
            PlayerPrefs.SetInt("PlayerCoins", Coins);
            CoinsTextFunc();
			AdsManager.Instance.ShowUnityAdd();

        }
        else
        {
            NetworkError.SetActive(true);
        }

    }

    /// <summary>
    /// Moves the browser to the next slot and wraps around; with 11 images, slot 10 goes to 0.
    /// </summary>
    public void NextFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        // Buttons are reset to the owned state first and switched back below only if this slot is
        // unowned.
        BuyWeaponButton.SetActive(false);
        EquipeButton.SetActive(true);
        if (WeaponIndex < WeaponsImg.Length - 1)
        {

            WeaponIndex += 1;
        }
        else
        {
            WeaponIndex = 0;
        }

        foreach (GameObject g in WeaponsImg)
        {
            g.SetActive(false);
        }
        // All locks are hidden, and at most the current slot's lock is turned back on, so only one
        // lock is ever visible.
        foreach (GameObject a in WeaponLocks)
        {
            a.SetActive(false);
        }

        foreach (GameObject g in WeaponsInfo)
        {
            g.SetActive(false);
        }

        // The lock object's name doubles as the PlayerPrefs ownership key, and a missing key reads
        // as 0, which counts as unowned.
        if (PlayerPrefs.GetInt(WeaponLocks[WeaponIndex].name) == 0)
        {
            WeaponLocks[WeaponIndex].SetActive(true);
            BuyWeaponButton.SetActive(true);
            EquipeButton.SetActive(false);
        }

        WeaponsInfo[WeaponIndex].SetActive(true);

        WeaponsImg[WeaponIndex].SetActive(true);
        // The image name sets WeaponName, which the buy and equip methods read next.
        WeaponName = WeaponsImg[WeaponIndex].name;

    }

    /// <summary>
    /// Same as NextFunc but steps backwards; slot 0 wraps to the last image, for example slot 10
    /// when there are 11.
    /// </summary>
    public void PreviousFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);
        BuyWeaponButton.SetActive(false);
        EquipeButton.SetActive(true);
        if (WeaponIndex > 0)
        {
            WeaponIndex -= 1;
        }
        else
        {
            WeaponIndex = WeaponsImg.Length - 1;
        }

        foreach (GameObject g in WeaponsImg)
        {
            g.SetActive(false);
        }

        foreach (GameObject g in WeaponsInfo)
        {
            g.SetActive(false);
        }

        foreach (GameObject g in WeaponLocks)
        {
            g.SetActive(false);
        }
        if (PlayerPrefs.GetInt(WeaponLocks[WeaponIndex].name) == 0)
        {
            WeaponLocks[WeaponIndex].SetActive(true);
            BuyWeaponButton.SetActive(true);
            EquipeButton.SetActive(false);
        }




        WeaponsInfo[WeaponIndex].SetActive(true);

        WeaponsImg[WeaponIndex].SetActive(true);
        WeaponName = WeaponsImg[WeaponIndex].name;
    }

    /// <summary>
    /// Saves the image name of the slot being browsed as "CurrentWeapon".
    /// </summary>
    public void EquipeFunc()
    {
        SoundMusicAudioSource[1].PlayOneShot(SoundMusicAudioClip[1]);

        PlayerPrefs.SetString("CurrentWeapon", WeaponsImg[WeaponIndex].name);

    }
}
