/*
 * Serializable entry for one particle effect: a title and description, a weapon flag, the effect's
 * GameObject, and its position and rotation.
 */
using UnityEngine;

[System.Serializable]
public class ParticleExamples
{
    public string title;
    [TextArea]
    public string description;
    public bool isWeaponEffect;
    public GameObject particleSystemGO;

    public Vector3 particlePosition;
    public Vector3 particleRotation;
}
