/*
 * Shows one hint: its sprite is loaded from UtilPath.hint plus TipImg, and its text is looked up
 * by the hint's Id.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintItem : MonoBehaviour {
    public Image image;
    public Text text;

    public void Init(HintData hint) {
        GameTool.SetImageSprite(image, UtilPath.hint + hint.TipImg, false);
        text.text = LTLocalization.GetText(hint.Id.ToString()); 
    }
}
