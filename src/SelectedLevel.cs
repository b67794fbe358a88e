using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SelectedLevel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Empty public method, so a UI event wired to it does nothing.
    /// </summary>
    public void SelectedLevelColor()
    {
        
    }
}
