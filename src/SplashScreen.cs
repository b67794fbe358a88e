using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Shows the splash for three seconds of scaled time before loading the menu.
        Invoke("LoadMainMenue", 3f);
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    public void LoadMainMenue()
    {
        SceneManager.LoadScene(1);
        // Resets the time scale in case an earlier scene left the game paused.
        Time.timeScale = 1f;
    }
}
