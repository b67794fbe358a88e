using UnityEngine;

/// <summary>
/// Marks a body that can be removed after death.
/// </summary>
public class RemoveBody : MonoBehaviour
{
}
