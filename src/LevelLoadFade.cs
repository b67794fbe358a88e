using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLoadFade : MonoBehaviour
{
    public Image FadeImage;

    /// <summary>
    /// Fades the image in to the colour over fadeLength seconds, then reloads the active scene when
    /// reloadScene is set.
    /// </summary>
    public void FadeAndLoadLevel(Color color, float fadeLength, bool reloadScene)
    {
        StartCoroutine(Fade(color, fadeLength, reloadScene));
    }

    IEnumerator Fade(Color color, float fadeLength, bool reloadScene)
    {
        for (float t = 0; t < fadeLength; t += Time.deltaTime)
        {
            FadeImage.color = new Color(color.r, color.g, color.b, Mathf.Clamp01(t / fadeLength));
            yield return null;
        }
        FadeImage.color = color;
        if (reloadScene)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
