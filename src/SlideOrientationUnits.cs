/*
 * Classifies a drag as left, right, up, down or none from the screen offset between its start and
 * end points. Init hooks DragStart and DragEnd onto the object's UIEventListener, and Close
 * unhooks them. Each result goes to the callback given to Init.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SlideOrientationUnits : MonoBehaviour
{
    public enum SliderVector
    {
        none, left, right, up, down
    }

    public float SlidingDistance = 1;
    private Vector3 startPos;
    private Vector3 endPos;
    public CallBack<SliderVector> call;

    /// <summary>
    /// 参数传入需要开启方向检测的function,参数为检测是个方向
    /// </summary>
    /// <param name="callBack"></param>
    public void Init(CallBack<SliderVector> callBack)
    {
        call = callBack;
        // Assigning rather than adding replaces any drag handlers already on the listener.
        UIEventListener.Get(gameObject).onDragEnd = DragEnd;
        UIEventListener.Get(gameObject).onDragStart = DragStart;
    }

    public void Close()
    {
        UIEventListener.Get(gameObject).onDragEnd = null;
        UIEventListener.Get(gameObject).onDragStart = null;
    }

    void DragStart(GameObject go, PointerEventData eventData)
    {
        startPos = eventData.position;
    }

    void DragEnd(GameObject go, PointerEventData eventData)
    {
        endPos = eventData.position;
        var sliderVector = GetVector(eventData.delta);

        if (call != null)
            call(sliderVector);
    }

    SliderVector GetVector(Vector2 vector)
    {
        // Offset in screen pixels; z is zero because both points come from a Vector2.
        var needOffset = endPos - startPos;

        float fvalueX = needOffset.x;
        float fvalueY = needOffset.y;

        // Below y = x and above y = -x. With distance 1, offset (10, 2) gives 3 < 10 and 1 > -10,
        // so right; (5, 5) gives none.
        if (fvalueY + SlidingDistance < fvalueX && fvalueY - SlidingDistance > -fvalueX)
            return SliderVector.right;
        // Left means above y = x and below y = -x, each by more than SlidingDistance; (-10, 2)
        // gives 2 > -9 and 2 < 9.
        if (fvalueY > fvalueX + SlidingDistance && fvalueY < -fvalueX - SlidingDistance)
            return SliderVector.left;
        // Up means above both diagonals; (2, 10) gives 10 > 3 and 9 > -2.
        if (fvalueY > fvalueX + SlidingDistance && fvalueY - SlidingDistance > -fvalueX)
            return SliderVector.up;
        // Down means below both diagonals; (2, -10) gives -9 < 2 and -10 < -3.
        if (fvalueY + SlidingDistance < fvalueX && fvalueY < -fvalueX - SlidingDistance)
            return SliderVector.down;
        // Offsets within SlidingDistance of either diagonal, including a zero-length drag, fall
        // through to here.
        return SliderVector.none;
    }
}
