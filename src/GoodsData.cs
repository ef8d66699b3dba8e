/*
 * Plain data classes filled by LitJson from the Level and Goods tables; field names must match the
 * JSON keys.
 */
using UnityEngine;

public class LevelData
{
    public int id;

    public bool hint;

    public bool answer;

    public bool isPass;
}

public class GoodsData
{
    public int Num;

    public string IconID;

    public string[] UseTarget;

    public bool IsUse;

    public bool IsShow;

    public string ShowUrl;

    public bool IsCanCombine;

    public string ComposeID;

    public string CombineItemID;

    public string Sound;
}
