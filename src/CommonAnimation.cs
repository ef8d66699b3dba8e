using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Moves its object through pointList (when point is set) and sizes it through sizeList over time
/// seconds, ending exactly on the last entries, then calls pointEndAction and sizeEndAction.
/// It starts from Play() and each time its object becomes active.
/// </summary>
public class CommonAnimation : MonoBehaviour
{
    public float time;

    public bool point;

    public List<Vector3> pointList = new List<Vector3>();

    public List<Vector2> sizeList = new List<Vector2>();

    public UnityAction pointEndAction;

    public UnityAction sizeEndAction;

    private float elapsed;

    private bool playing;

    public void Play()
    {
        elapsed = 0f;
        playing = true;
    }

    private void OnEnable()
    {
        Play();
    }

    private void Update()
    {
        if (!playing)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        if (point && pointList.Count > 0)
        {
            transform.localPosition = Along(pointList, t);
        }
        if (sizeList.Count > 0)
        {
            GetComponent<RectTransform>().sizeDelta = Along(sizeList.ConvertAll(v => (Vector3)v), t);
        }
        if (t >= 1f)
        {
            playing = false;
            if (pointEndAction != null)
            {
                pointEndAction();
            }
            if (sizeEndAction != null)
            {
                sizeEndAction();
            }
        }
    }

    /// <summary>
    /// The point a fraction t along the list, each step taking an equal share; t = 1 gives the
    /// last entry itself.
    /// </summary>
    private static Vector3 Along(List<Vector3> list, float t)
    {
        if (t >= 1f || list.Count == 1)
        {
            return list[list.Count - 1];
        }
        float f = t * (list.Count - 1);
        int i = (int)f;
        return Vector3.Lerp(list[i], list[i + 1], f - i);
    }
}
