/*
 * Hint entry deserialized by LitJson from the Tip table.
 */
using UnityEngine;

public class HintData
{
    public int Id;
    public int Level;
    public string TipImg;
    public bool UnLock;
}
