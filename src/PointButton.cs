/*
 * Two-state switch that slides pointObject between startPos and targetPos with a CommonAnimation
 * on each click and ignores clicks until the move ends. Start places the point from isOn.
 * endAction reports the state after each move and on SetValue. With loop false, the first finished
 * move disables the button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PointButton : Selectable
{
    public bool loop;
    public GameObject pointObject;
    public float moveTime = 0.1f;
    public Vector3 startPos;
    public Vector3 targetPos;
    public UnityAction<bool> endAction;
    private bool isInput = true;
    private CommonAnimation anim;
    private bool isOn;

    protected override void Start()
    {
        base.Start();
        pointObject.transform.localPosition = isOn ? targetPos : startPos;

        UIEventListener.Get(gameObject).onClick += OnPointBtn;
    }

    void OnPointBtn()
    {
        if (!interactable || !isInput)
            return;

        // isInput stays false until pointEndAction runs, so clicks during the move are ignored; if
        // the animation never calls back, the button stays locked.
        isInput = false;
        isOn = !isOn;
        var anim = GameTool.GetCom<CommonAnimation>(pointObject);
        anim.time = moveTime;
        anim.pointList.Clear();
        // The path is rebuilt from the current position, so the move starts wherever the point is
        // now.
        anim.pointList.Add(pointObject.transform.localPosition);
        anim.pointList.Add(isOn ? targetPos : startPos);
        anim.pointEndAction = () =>
        {
            isInput = true;
            if (endAction != null)
                endAction(isOn);
            if (!loop)
            {
                Clear();
            }
        };
        anim.point = true;
        anim.Play();
    }

    void Clear()
    {
        interactable = false;
        // Setting onClick to null removes every click handler on this object's listener, not only
        // OnPointBtn.
        UIEventListener.Get(gameObject).onClick = null;
    }

    /// <summary>
    /// Jumps without animation and reports through endAction, but leaves isInput and the loop check
    /// alone.
    /// </summary>
    public void SetValue(bool isOn)
    {
        this.isOn = isOn;
        pointObject.transform.localPosition = isOn ? targetPos : startPos;
        if (endAction != null)
            endAction(isOn);
    }
}
