using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartApp.StartAppWrapper.loadAd();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Quits only when the ad SDK does not handle the back press.
            if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
            {
                exit();
            }

        }
    }

    void exit()
    {
        Application.Quit();
    }
}
