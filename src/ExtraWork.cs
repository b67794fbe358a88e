using UnityEngine;

/// <summary>
/// Per-level settings on the object tagged "ScriptManager".
/// </summary>
public class ExtraWork : MonoBehaviour
{
    public int LevelIndex;
    public GameObject SpecificDino;
}
