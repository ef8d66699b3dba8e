/*
 * Unlock progress saved by DataManage; UpUnlockLevel only ever raises unlockLevel.
 */
using UnityEngine;

public class BarrierData
{
    public int maxLevel;
    public int unlockLevel;

    //解锁次日挑战
    public bool unlock;

    internal void UpUnlockLevel(int v)
    {
        if (v > unlockLevel)
        {
            unlockLevel = v;
        }
    }
}
