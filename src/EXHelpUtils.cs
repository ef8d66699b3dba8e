/*
 * Shared helpers: two mask constants, a static drag-layer reference and a language code derived
 * from the device language.
 */
using CyneVel;
using SunX;
using UnityEngine;

public class EXHelpUtils {
    public readonly static int StageVisbleBox_Switch_Mask = 1;
    public readonly static int StageVisbleBox_Camera_Mask = 2;

    public static RectTransform ItemDragLayer;

    public static string SystemLanguage
    {
        get
        {
            // Chinese and ChineseSimplified give "zh-cn", ChineseTraditional "zh-hk", Japanese
            // "jp", Korean "ko", and every other language "en"; AdsUtils compares against "zh-cn".
            switch (Application.systemLanguage)
            {
                case UnityEngine.SystemLanguage.Chinese:
                case UnityEngine.SystemLanguage.ChineseSimplified:
                    return "zh-cn";
                case UnityEngine.SystemLanguage.ChineseTraditional:
                    return "zh-hk";
                case UnityEngine.SystemLanguage.Japanese:
                    return "jp";
                case UnityEngine.SystemLanguage.Korean:
                    return "ko";
                default:
                    return "en";
            }
        }
    }
}
