/*
 * Declares the option sets the camera image effects offer as settings, each marked Serializable,
 * with most members given explicit integer values.
 */
using System;
using UnityEngine;

[Serializable]
public enum DofResolution
{
    /// <summary>
    /// Values begin at 2, not 0, so the default value 0 of an unassigned field matches no member.
    /// </summary>
    High = 2,
    Medium = 3,
    Low = 4,
}

[Serializable]
public enum DofBlurriness
{
    Low = 1,
    High = 2,
    VeryHigh = 4
}

[Serializable]
public enum DofQualitySetting
{
    /// <summary>
    /// With no explicit values, Low, Medium and High are 0, 1 and 2.
    /// </summary>
    Low,
    Medium,
    High
}

[Serializable]
public enum Dof34QualitySetting
{
    OnlyBackground = 1,
    BackgroundAndForeground = 2,
}

[Serializable]
public enum EdgeDetectMode
{
    Thin = 0,
    Thick = 1,
}

[Serializable]
public enum SunShaftsResolution
{
    Low = 0,
    Normal = 1,
    High = 2,
}

[Serializable]
public enum ShaftsScreenBlendMode
{
    Screen = 0,
    Add = 1,
}

[Serializable]
public enum BloomScreenBlendMode
{
    Screen = 0,
    Add = 1,
}

[Serializable]
public enum LensflareStyle
{
    Ghosting = 0,
    Hollywood = 1,
    Combined = 2,
}

[Serializable]
public enum LensflareStyle34
{
    Ghosting = 0,
    Anamorphic = 1,
    Combined = 2,
}

[Serializable]
public enum TweakMode
{
    Simple = 0,
    Advanced = 1,
}

[Serializable]
public enum TweakMode34
{
    Basic = 0,
    Complex = 1,
}

[Serializable]
public enum ColorCorrectionMode
{
    Simple = 0,
    Advanced = 1,
}

[Serializable]
public enum AAMode
{
    FXAA2 = 0,
    FXAA1PresetA = 1,
    FXAA1PresetB = 2,
    NFAA = 3,
    SSAA = 4,
    DLAA = 5,
}

[Serializable]
public enum BokehDestination
{
    Background = 1,
    Foreground = 2,
    /// <summary>
    /// 3 equals the bitwise OR of Background (1) and Foreground (2).
    /// </summary>
    BackgroundAndForeground = 3,
}
