/*
 * Wraps the advertisement library: Awake initializes it with gameId and stores the component in
 * the static Instance. The two show methods play a video placement only when an ad is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    public string gameId = "1234567";

    void Awake()
    {
        Instance = this;
        Advertisement.Initialize(gameId);
    }

    public void ShowUnityAdmob()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
    }

    public void ShowUnityAdd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo");
        }
    }

    public void HideBanner()
    {
        Advertisement.Banner.Hide();
    }
}
