/*
 * Enums for the HDR bloom setting (Auto, On or Off) and the bloom blend mode.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }

    public enum BloomScreenBlendMode
    {
        Screen,
        Add,
    }
}
