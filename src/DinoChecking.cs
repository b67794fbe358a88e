using UnityEngine;

/// <summary>
/// Marks a creature that a level checks on; switched off when the creature dies.
/// </summary>
public class DinoChecking : MonoBehaviour
{
}
