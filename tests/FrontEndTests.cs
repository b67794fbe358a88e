/*
 * Drives the splash scene (index 0), the simple menu Mainmenue and the main menu MainMenue through
 * helpers of the Play base, such as Load, Wait, Key, Get, Active and Menu. Each test calls the
 * menus' public handlers and then checks which panels are active, the PlayerPrefs values left
 * behind, the current Scene index, and the lines that the stubbed ad and application services
 * print into Output. Keys written to PlayerPrefs before Menu() are what the main menu reads when
 * it starts, so they must be set before it is built. Engine.Quitted and
 * Advertisement.isInitialized are read or set directly on the stubs.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class FrontEndTests : Play
{
    [Fact]
    public void SplashLoadsTheMainMenuAfterThreeSeconds()
    {
        Load(0);
        Wait(2.8f);
        Assert.Equal(0, Scene);
        Wait(0.4f);
        Assert.Equal(1, Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BackKeyShowsTheLoadedAdOnceThenQuits()
    {
        // The stubbed StartApp wrapper shows an ad only once per loadAd. So the first Escape is
        // taken by the ad, and the second, finding none loaded, quits the application.
        Load(0);
        Key(KeyCode.Escape);
        Assert.Contains("StartApp ad shown", Output.ToString());
        Assert.False(Engine.Quitted);
        Key(KeyCode.Escape);
        Assert.True(Engine.Quitted);
    }

    [Fact]
    public void SimpleMenuPlayShowsProgressThenLoadsTheMenu()
    {
        Load(0);
        var menu = Get<Mainmenue>("Mainmenue");
        // Expects the loading image at once, then one step of a third per frame. A third shows as
        // 33 % and two thirds, about 66.7, as 67 %, with scene 1 active once the fourth frame
        // reaches 100 %.
        menu.PlayFunc();
        Assert.True(Active("LoadingImage"));
        var shown = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 4; i++)
        {
            Engine.Frame(Program.Step);
            shown.Add(menu.LoadingText.text);
        }
        Assert.Equal(new[] { "0 %", "33 %", "67 %", "100 %" }, shown);
        Assert.Equal(1f, menu.Sliderbar.value);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void SimpleMenuQuitPanel()
    {
        Load(0);
        // On the simple menu Escape opens the quit panel. QuitNo must only hide it, while QuitYes
        // quits.
        Key(KeyCode.Escape);
        Assert.True(Active("QuitPanel"));
        Get<Mainmenue>("Mainmenue").QuitNo();
        Assert.False(Active("QuitPanel"));
        Get<Mainmenue>("Mainmenue").QuitYes();
        Assert.True(Engine.Quitted);
    }

    [Fact]
    public void MainMenuFirstRunDefaults()
    {
        // With no saved keys, building the menu must write the defaults: both volumes 1,
        // sensitivity 4, automatic firing on, 100 coins and one completed level. This leaves only
        // the first level and the first weapon unlocked.
        MainMenue m = Menu();
        Assert.Equal(1, PlayerPrefs.GetFloat("MusicValue"));
        Assert.Equal(1, PlayerPrefs.GetFloat("SoundValue"));
        Assert.Equal(4, PlayerPrefs.GetFloat("GameSensitivityFinal"));
        Assert.Equal(1, PlayerPrefs.GetInt("AutomaticFiringbool"));
        Assert.True(m.AutomaticFiringToggle.isOn);
        Assert.Equal(100, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelCompletes"));
        Assert.Equal("100", m.CoinsText[0].text);
        Assert.Equal("1", m.LevelsText[0].text);
        Assert.False(m.LevelLocks[0].activeSelf);
        Assert.True(m.LevelLocks[1].activeSelf);
        Assert.False(m.WeaponLocks[0].activeSelf);
        Assert.True(m.WeaponLocks[1].activeSelf);
        Assert.True(Active("MainPanel"));
    }

    [Fact]
    public void MainMenuStartUpFollowsSavedProgress()
    {
        // PlaymodeStore acts as a one-shot flag: set to 1, it opens the store instead of the main
        // panel and is cleared to 0. Fourteen completed levels lift every level lock and hide the
        // unlock-all button. The Map, Zoom and Knife keys unlock weapon slots 8 to 10, which
        // WeaponStoreBuysAndEquips ties to Map at 8 and Knife at 10, while slot 7 stays locked.
        PlayerPrefs.SetInt("PlaymodeStore", 1);
        PlayerPrefs.SetInt("LevelCompletes", 14);
        PlayerPrefs.SetInt("Map", 1);
        PlayerPrefs.SetInt("Zoom", 1);
        PlayerPrefs.SetInt("Knife", 1);
        MainMenue m = Menu();
        Assert.True(Active("StorePanel"));
        Assert.False(Active("MainPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlaymodeStore"));
        Assert.All(m.LevelLocks, l => Assert.False(l.activeSelf));
        Assert.False(m.UnLockAllLevelsButton.activeSelf);
        Assert.True(m.WeaponLocks[7].activeSelf);
        Assert.All(new[] { 8, 9, 10 }, i => Assert.False(m.WeaponLocks[i].activeSelf));
    }

    [Fact]
    public void MenuPanelsOpenAndClose()
    {
        MainMenue m = Menu();
        // Each step is a click, the panel it must open, and the panel it must close. Null means
        // the new panel opens over the current one, whose state is not checked.
        var steps = new (Action click, string open, string closed)[]
        {
            (() => m.PlayFunc("MainPanelPlay"), "LevelManagerPanel", "MainPanel"),
            (() => m.SettingPanelFunc(), "SettingPanel", null),
            (() => m.BackFunc("SettingPanelBack"), "LevelManagerPanel", "SettingPanel"),
            (() => m.BackFunc("LevelManagerBack"), "MainPanel", "LevelManagerPanel"),
            (() => m.SettingPanelFunc(), "SettingPanel", null),
            (() => m.BackFunc("SettingPanelBack"), "MainPanel", "SettingPanel"),
            (() => m.InAppPanelFunc("MainMenueInApp"), "InAppPanel", "MainPanel"),
            (() => m.BackFunc("InAppBack"), "MainPanel", "InAppPanel"),
            (() => m.StorePanelFunc(1), "StorePanel", "MainPanel"),
            (() => m.InAppPanelFunc("StorePanelInApp"), "InAppPanel", "StorePanel"),
            (() => m.BackFunc("InAppBack"), "StorePanel", "InAppPanel"),
            (() => m.SettingPanelFunc(), "SettingPanel", null),
            (() => m.BackFunc("SettingPanelBack"), "StorePanel", "SettingPanel"),
            (() => m.VaultFunc(), "VaultPanel", "StorePanel"),
            (() => m.BackFunc("VaultPanelBack"), "StorePanel", "VaultPanel"),
            (() => m.VaultFunc(), "VaultPanel", "StorePanel"),
            (() => m.PlayFunc("VaultPanelPlay"), "LevelManagerPanel", "VaultPanel"),
            (() => m.StorePanelFunc(0), "StorePanel", "LevelManagerPanel"),
            (() => m.PlaystoreFunc(), "LevelManagerPanel", "StorePanel"),
            (() => m.StorePanelFunc(0), "StorePanel", "LevelManagerPanel"),
            (() => m.UnEquipedWeaponsFunc(3), "UnEquipedPanel", null),
            (() => m.BackFunc("UnEquipedPanelBack"), "StorePanel", "UnEquipedPanel"),
            (() => m.UnEquipedWeaponsFunc(3), "UnEquipedPanel", null),
            (() => m.StoreUnEquipedPanelFunc(), "StorePanel", "UnEquipedPanel"),
            (() => m.DonotEnoughCoinsPanel.SetActive(true), "DonotEnoughCoinsPanel", null),
            (() => m.BackFunc("DonotEnoughCoinsPanelBack"), "StorePanel", "DonotEnoughCoinsPanel"),
            (() => m.InAppPanelFunc("DonotEnoughCoinsPanelInApp"), "InAppPanel", "StorePanel"),
            (() => m.BackFunc("InAppBack"), "StorePanel", "InAppPanel"),
            (() => m.InAppPanelFunc("LevelSelectionInApp"), "InAppPanel", "StorePanel"),
            (() => m.BackFunc("InAppBack"), "StorePanel", "InAppPanel"),
            (() => m.BackFunc("StorePanelBack"), "MainPanel", "StorePanel"),
            (() => m.GamePromtionsFunc(), "GamePromotionPanel", null),
            (() => m.BackGamePromtionsFunc(), "MainPanel", "GamePromotionPanel"),
            (() => m.NetworkError.SetActive(true), "NetworkError", null),
            (() => m.OkNetworkErroFunc(), "MainPanel", "NetworkError"),
            (() => m.FeaturePanel.SetActive(true), "FeaturePanel", null),
            (() => m.OkFeatureButtonFunc(), "MainPanel", "FeaturePanel"),
        };
        // Steps run in order, so Back from SettingPanel is expected to return to whichever of
        // LevelManagerPanel, MainPanel or StorePanel opened it, and Back from InAppPanel likewise
        // to MainPanel or StorePanel. The panel name passed as the message makes a failed
        // assertion say which panel was wrong.
        foreach (var step in steps)
        {
            step.click();
            Assert.True(Active(step.open), step.open);
            if (step.closed != null)
                Assert.False(Active(step.closed), step.closed);
        }
        Assert.Equal(2, m.WeaponIndex);
    }

    [Fact]
    public void LevelSelectShowsInfoThenPlaysTheLevelWithAnAd()
    {
        // Choosing locked level 5 shows its info and the lock button, and choosing level 3 hides
        // both and shows level 3's info. Playing from the level manager shows the loading panel
        // and a video ad and hides the banner. After two frames the text reads 33 %, and 0.2
        // seconds later scene 3, matching the chosen level, is active.
        MainMenue m = Menu();
        m.PlayFunc("MainPanelPlay");
        m.LevelLockFunc(5);
        Assert.True(m.LockButton.activeSelf);
        Assert.True(m.LevelsInfo[5].activeSelf);
        m.LevelsFunc(3);
        Assert.False(m.LockButton.activeSelf);
        Assert.False(m.LevelsInfo[5].activeSelf);
        Assert.True(m.LevelsInfo[3].activeSelf);
        m.PlayFunc("LevelManagerPanelPlay");
        Assert.True(Active("LoadingPanel"));
        Assert.Contains("Ad shown: video", Output.ToString());
        Assert.Contains("Ad banner hidden", Output.ToString());
        Engine.Frame(Program.Step);
        Engine.Frame(Program.Step);
        Assert.Equal("33 %", m.LoadingText.text);
        Wait(0.2f);
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void LevelPlayShowsNoAdOnceAdsAreRemoved()
    {
        // With AdsRemove set, nothing containing "Ad" may be printed, which rules out both the
        // video ad and the banner-hide line.
        PlayerPrefs.SetInt("AdsRemove", 1);
        Menu().PlayFunc("LevelManagerPanelPlay");
        Assert.DoesNotContain("Ad", Output.ToString());
    }

    [Fact]
    public void SettingsFollowSlidersAndRestore()
    {
        // The sliders are set first and read back after one frame. Music must reach audio source 0
        // and sound source 1, and all three values must be saved.
        MainMenue m = Menu();
        m.SettingPanelFunc();
        m.MusicSlider.value = 0.4f;
        m.SoundSlider.value = 0.6f;
        m.SensitivitySlider.value = 7;
        Engine.Frame(Program.Step);
        Assert.Equal(0.4f, m.SoundMusicAudioSource[0].volume);
        Assert.Equal(0.6f, m.SoundMusicAudioSource[1].volume);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("MusicValue"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("SoundValue"));
        Assert.Equal(7, PlayerPrefs.GetFloat("GameSensitivityFinal"));
        m.AutomaticFiringToggle.isOn = false;
        m.AutomaticFiringToggleFunc();
        Assert.Equal(0, PlayerPrefs.GetInt("AutomaticFiringbool"));
        // A freshly built menu must read the saved toggle back. DefaultSliderValues then restores
        // 1, 1 and 4 and turns automatic firing on.
        m = Menu();
        Assert.False(m.AutomaticFiringToggle.isOn);
        m.DefaultSliderValues();
        Assert.Equal(new[] { 1f, 1f, 4f }, new[] { m.MusicSlider.value, m.SoundSlider.value, m.SensitivitySlider.value });
        Assert.True(m.AutomaticFiringToggle.isOn);

        PlayerPrefs.SetInt("Shotgun", 1);
        PlayerPrefs.SetInt("LevelCompletes", 9);
        PlayerPrefs.SetInt("AdsRemove", 1);
        m.MusicSlider.value = 0.3f;
        // ResetFunc wipes progress: bought weapons are relocked and M1911 becomes the owned and
        // current weapon. Levels return to 1, AdsRemove to 0 and coins to 100, and the sliders and
        // saved sensitivity go back to their defaults.
        m.ResetFunc();
        Assert.Equal(0, PlayerPrefs.GetInt("Shotgun"));
        Assert.Equal(1, PlayerPrefs.GetInt("M1911"));
        Assert.Equal("M1911", PlayerPrefs.GetString("CurrentWeapon"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelCompletes"));
        Assert.Equal(0, PlayerPrefs.GetInt("AdsRemove"));
        Assert.Equal(100, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal(1, m.MusicSlider.value);
        Assert.Equal(4, PlayerPrefs.GetFloat("GameSensitivityFinal"));
    }

    [Fact]
    public void WeaponStoreBuysAndEquips()
    {
        // Next from the first weapon reaches the locked Shotgun at slot 1, with its buy button
        // shown. Previous twice wraps from slot 0 round to the last slot, Knife at 10.
        MainMenue m = Menu();
        m.NextFunc();
        Assert.Equal("Shotgun", m.WeaponName);
        Assert.True(m.WeaponsImg[1].activeSelf);
        Assert.True(m.WeaponsInfo[1].activeSelf);
        Assert.True(m.WeaponLocks[1].activeSelf);
        Assert.True(m.BuyWeaponButton.activeSelf);
        m.PreviousFunc();
        Assert.False(m.WeaponLocks[0].activeSelf);
        Assert.True(m.EquipeButton.activeSelf);
        m.PreviousFunc();
        Assert.Equal("Knife", m.WeaponName);

        m.WeapnLockFunc(10);
        Assert.True(m.BuyWeaponButton.activeSelf);
        // Knife costs the whole 100 starting coins. Buying it leaves 0 (shown in the store's coin
        // label), unlocks slot 10 and hides the buy button without opening the feature panel.
        m.BuyWeaponFunc();
        Assert.Equal(1, PlayerPrefs.GetInt("Knife"));
        Assert.False(m.WeaponLocks[10].activeSelf);
        Assert.False(m.BuyWeaponButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal("0", m.CoinsText[1].text);
        Assert.False(m.FeaturePanel.activeSelf);
        m.EquipeFunc();
        Assert.Equal("Knife", PlayerPrefs.GetString("CurrentWeapon"));

        // The 1.49 purchase adds 5000 to 0, and buying Map then leaves 4800, so Map costs 200.
        // Unlike Knife, Map opens the feature panel.
        m.CoinsBuying(1.49f);
        m.WeapnLockFunc(8);
        m.BuyWeaponFunc();
        Assert.Equal(1, PlayerPrefs.GetInt("Map"));
        Assert.True(m.FeaturePanel.activeSelf);
        Assert.Equal(4800, PlayerPrefs.GetInt("PlayerCoins"));

        // Selecting by slot saves the weapon's name as CurrentWeapon: slot 3 gives AK47, and
        // equipped slot 2 gives MP5.
        m.WeaponSelectionFunc(3);
        Assert.Equal("AK47", PlayerPrefs.GetString("CurrentWeapon"));
        m.EquipedWeaponsFunc(2);
        Assert.Equal("MP5", PlayerPrefs.GetString("CurrentWeapon"));
    }

    [Fact]
    public void BuyingWithTooFewCoinsOpensTheNotEnoughCoinsPanel()
    {
        MainMenue m = Menu();
        // Sniper at slot 5 costs more than the 100 starting coins. Buying it must only open the
        // not-enough-coins panel and leave the lock, the key and the coins as they were.
        m.WeapnLockFunc(5);
        m.BuyWeaponFunc();
        Assert.True(m.DonotEnoughCoinsPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Sniper"));
        Assert.True(m.WeaponLocks[5].activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("PlayerCoins"));
    }

    [Fact]
    public void PurchasesAreFulfilledByPrice()
    {
        MainMenue m = Menu();
        // Each price adds a fixed amount to the running total, and the coin label must follow.
        // 1.49 adds 5000, 1.99 adds 10000, 2.99 adds 20000 and 100 adds 100.
        foreach (var (cost, coins) in new[] { (1.49f, 5100), (1.99f, 15100), (2.99f, 35100), (100f, 35200) })
        {
            m.CoinsBuying(cost);
            Assert.Equal(coins, PlayerPrefs.GetInt("PlayerCoins"));
            Assert.Equal(coins + "", m.CoinsText[0].text);
        }
        // 4.98 removes ads and 4.99 unlocks all 14 levels; neither changes the 35200 coins.
        m.CoinsBuying(4.98f);
        Assert.Equal(1, PlayerPrefs.GetInt("AdsRemove"));
        m.CoinsBuying(4.99f);
        Assert.Equal(14, PlayerPrefs.GetInt("LevelCompletes"));
        Assert.All(m.LevelLocks, l => Assert.False(l.activeSelf));
        Assert.Equal(35200, PlayerPrefs.GetInt("PlayerCoins"));
    }

    [Fact]
    public void AdRewardsPayWhenAnAdIsReady()
    {
        MainMenue m = Menu();
        // With the stub's ads ready, free coins pay 10 and show the rewardedVideo placement.
        // ShowRewardedAd pays 200, and ShowUnityVideoAsRewarded pays 100 and counts one view.
        m.FreeCoinsFunc();
        Assert.Equal(110, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Contains("Ad shown: rewardedVideo", Output.ToString());
        m.ShowRewardedAd();
        Assert.Equal(310, PlayerPrefs.GetInt("PlayerCoins"));
        m.ShowUnityVideoAsRewarded();
        Assert.Equal(410, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("CountUnityVideo"));
        Assert.False(m.NetworkError.activeSelf);
    }

    [Fact]
    public void AdRewardsShowTheNetworkErrorWithNoAdReady()
    {
        MainMenue m = Menu();
        // Clearing isInitialized makes the stub's IsReady false, so both reward paths show the
        // network error and pay nothing.
        Advertisement.isInitialized = false;
        m.FreeCoinsFunc();
        Assert.True(m.NetworkError.activeSelf);
        m.NetworkError.SetActive(false);
        m.ShowUnityVideoAsRewarded();
        Assert.True(m.NetworkError.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("PlayerCoins"));
    }

    [Fact]
    public void RewardedVideosWaitNineHundredSecondsAfterThree()
    {
        MainMenue m = Menu();
        // Three videos pay 100 each, taking 100 to 400. The fourth pays nothing and starts a
        // 900-second delay.
        for (int i = 0; i < 3; i++)
            m.ShowUnityVideoAsRewarded();
        Assert.Equal(400, PlayerPrefs.GetInt("PlayerCoins"));
        m.ShowUnityVideoAsRewarded();
        Assert.Equal(900, m.delayInUnityRewarded);
        Assert.Equal(400, PlayerPrefs.GetInt("PlayerCoins"));
        // After one second the saved DelayTime must be 899 to two decimal places. A request inside
        // the delay shows the network error and resets the view count to 0, and after 901 seconds
        // in all a video pays 100 again.
        Wait(1);
        Assert.Equal(899, PlayerPrefs.GetFloat("DelayTime"), 2);
        m.ShowUnityVideoAsRewarded();
        Assert.True(m.NetworkError.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("CountUnityVideo"));
        Wait(900);
        m.ShowUnityVideoAsRewarded();
        Assert.Equal(500, PlayerPrefs.GetInt("PlayerCoins"));
    }

    [Fact]
    public void QuitPanelOpensClosesAndQuits()
    {
        MainMenue m = Menu();
        // Opening the quit panel with Escape must save the current coin count, 40 here, to
        // PlayerCoins.
        m.Coins = 40;
        Key(KeyCode.Escape);
        Assert.True(Active("QuitPanel"));
        Assert.False(Active("MainPanel"));
        Assert.Equal(40, PlayerPrefs.GetInt("PlayerCoins"));
        // QuitFunc(2) closes the quit panel, returns to the main panel and shows a video ad unless
        // AdsRemove is set. QuitFunc(3) quits.
        m.QuitFunc(2);
        Assert.False(Active("QuitPanel"));
        Assert.True(Active("MainPanel"));
        Assert.Contains("Ad shown: video", Output.ToString());
        PlayerPrefs.SetInt("AdsRemove", 1);
        // Clearing the captured output keeps the earlier ad line from failing the DoesNotContain
        // check that follows.
        Output.GetStringBuilder().Clear();
        m.QuitFunc(2);
        Assert.DoesNotContain("Ad shown", Output.ToString());
        m.QuitFunc(3);
        Assert.True(Engine.Quitted);
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheStorePage()
    {
        // Both buttons are checked through the line the stub's OpenURL prints: rate-us must open
        // the game's store page and more-games the developer's page.
        MainMenue m = Menu();
        m.RateUsFunc();
        m.MoreGamesFunc();
        Assert.Contains("Opens https://play.google.com/store/apps/details?id=com.examplestudio.shootergame", Output.ToString());
        Assert.Contains("Opens https://play.google.com/store/apps/developer?id=Example+Studio", Output.ToString());
    }
}
