/*
 * Shows Unity rewarded videos and applies the reward to the current level. The first instance
 * registers as Instance, and Start initializes ads with the Android game id. A finished video
 * unlocks the level's hint, or its answer once the hint is owned, then saves through DataManage
 * and raises showResultEvent.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsMgr : MonoBehaviour
{
    // 实例
    public static UnityAdsMgr Instance;
    public CallBack showResultEvent;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    // Use this for initialization
    private void Start()
    {
        Advertisement.Initialize(UtilPath.unityAdsAndroidId);
    }

    public void OnClick()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            UnityAdsRewardAd("rewardedVideo");
        }
    }

    public void UnityAdsRewardAd(string zone)
    {
        if (Advertisement.IsReady(zone))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;

            Advertisement.Show(zone, options);
        }
    }

    public void HandleShowResult(ShowResult result)
    {
        // Only Finished grants a reward; skipped or failed results do nothing.
        switch (result)
        {
            case ShowResult.Finished:
                // The level is matched by GameController's current level id.
                LevelData data = DataManage.Instance.levelList.Find(p => p.id == GameController.Instance.CurLevel);
                if (data.hint)
                {
                    data.answer = true;
                }
                else
                {
                    data.hint = true;
                }
                DataManage.Instance.SetLevelData(data);
                if (showResultEvent != null)
                {
                    showResultEvent();
                }
                break;
        }
    }
}
