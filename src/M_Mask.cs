/*
 * Inverts Mask hit-testing: while active, a raycast is valid only at points outside the rect, so
 * clicks inside it are blocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class M_Mask : Mask
{

    public override bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        if (!isActiveAndEnabled)
            return true;
        return !RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);

    }
}
