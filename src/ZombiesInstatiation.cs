using UnityEngine;
using UnityEngine.UI;

public class ZombiesInstatiation : MonoBehaviour
{
    public GameObject[] ZombiesArray;

    public Text TatalEnemiesText;

    public int zombieActivationNo = 0;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The text must parse as an integer; at zombieActivationNo or fewer the wave activates.
        if (int.Parse(TatalEnemiesText.text) <= zombieActivationNo)
        {
            foreach (GameObject zombie in ZombiesArray)
            {
                zombie.SetActive(true);
            }

            // Stops Update so the wave activates only once.
            enabled = false;
        }
    }
}
