using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The player's hit points, coins and enemy count. Enemies hurt it through ApplyDamage; at 0 hit
/// points the level fades and restarts.
/// </summary>
public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public int TotalEnemies;
    public int PlayerCoins;
    public Text CoinsText;
    public GameObject levelLoadFadeObj;

    void Start()
    {
        PlayerCoins = PlayerPrefs.GetInt("PlayerCoins");
        CoinsTextFunc();
    }

    public void CoinsTextFunc()
    {
        CoinsText.text = PlayerCoins + "";
    }

    public void ApplyDamage(float damage, Transform attacker, bool isExplosion)
    {
        // A dead player ignores further hits, so the level restarts once.
        if (hitPoints <= 0)
            return;
        hitPoints = Mathf.Max(hitPoints - damage, 0);
        if (hitPoints <= 0)
        {
            Instantiate(levelLoadFadeObj).GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 1f, true);
        }
    }

    public void MissionCompleteFunc()
    {
        // LevelCompletes counts the unlocked levels, so finishing level N unlocks level N + 1 (of 14).
        int next = GameObject.FindGameObjectWithTag("ScriptManager").GetComponent<ExtraWork>().LevelIndex + 1;
        if (PlayerPrefs.GetInt("LevelCompletes") < next && next <= 14)
        {
            PlayerPrefs.SetInt("LevelCompletes", next);
        }
        SceneManager.LoadScene(1);
    }
}
