/*
 * Serializable water quality levels with explicit values, from Low 0 to High 2.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [Serializable]
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0
    }
}
