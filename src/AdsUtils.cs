/*
 * Shows a rewarded video only after localized permission and readiness checks, then hands the
 * video's completion event to one caller-supplied handler. ShowRewardedVideo fills the message
 * strings through Init. If the ad is not permitted or not loaded, it shows a native close dialog
 * and stops. Otherwise it stores the handler, subscribes to the completion event and starts the
 * video.
 */
using UnityEngine;
using CyneVel;
using SunX;

public class AdsUtils:SXSingleton<AdsUtils>
{
    private bool m_IsInit;

    private string m_NoPermission;
    private string m_NoReady;
    private string m_CloseBtn;

    private SXEventHandler m_Handler;
    public void ShowRewardedVideo(SXEventHandler handler)
    {
        Init();
        Debug.Log("ssssssss");
        // With no adapter installed in EXADSManager this check is false, so the no-permission
        // dialog appears.
        if (!EXADSManager.AdsIsPermission(EXADSManager.RewardedvideoAdsID))
        {
            SXDialogManager.SP.ShowDialogClose("",m_NoPermission, m_CloseBtn,null);
            return;
        }
        if (!EXADSManager.AdsIsReady(EXADSManager.RewardedvideoAdsID))
        {
            SXDialogManager.SP.ShowDialogClose("", m_NoReady, m_CloseBtn,null);
            return;
        }
        // One handler is held; a second call before the video ends replaces the first.
        m_Handler = handler;
        SXEventManager.SP.AddEvent(EXADSManager.RewardedVideoOver_ADS, onRewardedVideoOverADS, this);
        EXADSManager.ShowRewardedVideo();
    }
    private void onRewardedVideoOverADS(string tag, params object[] args)
    {
        // Unsubscribing first keeps this callback from firing for later videos; the handler then
        // gets the tag and the first event argument and is cleared.
        SXEventManager.SP.RemoveEvent(EXADSManager.RewardedVideoOver_ADS, this);
        if (m_Handler != null)
        {
            m_Handler(tag,args[0]);
            m_Handler = null;
        }
    }
    private void Init()
    {
        // The language is read once, at first use.
        if(m_IsInit){
            return;
        }
        m_IsInit = true;
        if(EXHelpUtils.SystemLanguage == "zh-cn"){
            m_NoPermission = "没有权限，无法获得广告!";
            m_NoReady = "视频广告未填充!";
            m_CloseBtn = "关闭";
        } else {
            m_NoPermission = "No Permission!";
            m_NoReady = "No RewardedVideo!";
            m_CloseBtn = "close";
        }
    }
}
