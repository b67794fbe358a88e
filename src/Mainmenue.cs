/*
 * Runs the main menu: Play shows a loading screen and loads scene 1 in the background, and Escape
 * opens a quit panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Mainmenue : MonoBehaviour
{
    public GameObject LoadingImage;
    public GameObject QuitPanel;
    public Slider Sliderbar;
    public Text LoadingText;
    public Vector3 sc;
    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitPanel.SetActive(true);
        }
    }

    public void PlayFunc()
    {
        LoadingImage.SetActive(true);
        StartCoroutine(AsynchronousLoad(1));
    }

    public void QuitNo()
    {
        QuitPanel.SetActive(false);
    }

    public void QuitYes()
    {
        Application.Quit();
    }

    IEnumerator AsynchronousLoad(int scene)
    {
        // Waits one frame so the loading image appears before loading starts.
        yield return null;
        AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
        while (!ao.isDone)
        {
            // Load progress reaches only 0.9 before the scene activates, so dividing by 0.9 spans
            // the full bar; for example, 0.45 shows as 50 %.
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            LoadingText.text = Mathf.RoundToInt(progress * 100) + " %";
            Sliderbar.value = progress;
            yield return null;
        }
    }
}
