/*
 * Serializable settings that choose which effects Reload.Animate applies to MainObject (rotation,
 * logging for translate, scaling and sprite blinking) and the amounts they use.
 */
using UnityEngine;

[System.Serializable]
public class Type
{
    [Header("Main Game Object")]
    public GameObject MainObject;
    [Header("Rotate Object")]
    public bool rotate;
    public float animationValue;
    [Header("Translate Object")]
    public bool translate;
    [Header("Scale Object")]
    public bool scale;
    public float scaleValue;
    [Header("Disable Enable GM")]
    public bool OnOff;

    public float vrednost;

    [System.NonSerialized]
    public static bool onOffValue;
}
