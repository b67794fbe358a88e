/*
 * Declares the same three quality levels twice, once globally and once in the water namespace.
 */
using UnityEngine;

public enum WaterQuality
{
    High = 2,
    Medium = 1,
    Low = 0,
}

namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0,
    }
}
