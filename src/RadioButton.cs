/*
 * Toggles between showing trueOption and falseOption on click and reports through onValueChange.
 * With loop false, it stops listening after one change. Either option may be left unassigned.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RadioButton : Selectable
{

    public bool loop;
    public bool isOn;
    public GameObject trueOption;
    public GameObject falseOption;
    public UnityAction<bool> onValueChange;

    protected override void Start()
    {
        base.Start();
        if (trueOption)
            trueOption.SetActive(isOn);
        if (falseOption)
            falseOption.SetActive(!isOn);
        // Added with +=, so other click handlers on the listener are kept until Clear removes them
        // all.
        UIEventListener.Get(gameObject).onClick += () =>
        {
            // The Selectable state is checked here because UIEventListener calls onClick without
            // looking at it.
            if (!interactable)
                return;
            isOn = !isOn;
            if (trueOption)
                trueOption.SetActive(isOn);
            if (falseOption)
                falseOption.SetActive(!isOn);
            if (onValueChange != null)
                onValueChange(isOn);
            if (!loop)
            {
                Clear();
            }
        };
    }

    public void Clear()
    {
        UIEventListener.Get(gameObject).onClick = null;
    }

    /// <summary>
    /// SetValue counts as a change too: it fires onValueChange and, with loop false, detaches the
    /// click handler.
    /// </summary>
    public void SetValue(bool isOn)
    {
        this.isOn = isOn;
        if (trueOption)
            trueOption.SetActive(isOn);
        if (falseOption)
            falseOption.SetActive(!isOn);
        if (onValueChange != null)
            onValueChange(isOn);
        if (!loop)
        {
            Clear();
        }
    }
}
