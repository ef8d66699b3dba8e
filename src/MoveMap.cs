/*
 * Scrolls the object at a constant speed along vec. Once its local x (or y when moveXOrMoveY is
 * false) drops below endPos, it snaps back to StartPos, fires endCallBack and keeps moving only if
 * loop is set.
 */
using UnityEngine;

/// <summary>
/// 匀速移动地图
/// </summary>
public class MoveMap : MonoBehaviour
{
    public bool moveXOrMoveY = true;
    public float speed;
    public bool isPlaying = true;
    public bool loop = true;
    public Vector3 StartPos;
    public Vector3 endPos;
    public Vector3 vec = new Vector3(-1, 0);
    public CallBack endCallBack;

    void Update()
    {
        if (isPlaying)
        {
            // Scaled by deltaTime, so speed is in units per second. The end test below fires only
            // for motion toward smaller coordinates, as with the default vec of (-1, 0).
            transform.Translate(vec * speed * Time.deltaTime);
            if (moveXOrMoveY)
            {
                if (transform.localPosition.x < endPos.x)
                {
                    ResetPos(StartPos);
                    if (endCallBack != null)
                        endCallBack();
                    isPlaying = loop;
                }
            }
            else
            {
                if (transform.localPosition.y < endPos.y)
                {
                    ResetPos(StartPos);
                    if (endCallBack != null)
                        endCallBack();
                    isPlaying = loop;
                }
            }
        }
    }

    public void ResetPos(Vector3 setPos)
    {
        transform.localPosition = setPos;
    }
}
