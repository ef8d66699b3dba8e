/*
 * Manages ad units keyed by ad ID and routes game requests and native ad callbacks to them.
 * SXAdsManager.SP is created on first use and subscribes to the Remove_ADS event. Its Init
 * registers the manager as CyneVelMgr.ADSListener, then creates, loads and stores each unit; later
 * calls by ID are looked up and forwarded to the matching unit. Each SXAdsUnit subclass wraps the
 * SXADSPlugin taken from CyneVelMgr and decides how showing works: banners show directly,
 * interstitials can be gated or fired by a timer, and rewarded videos check permission and turn a
 * reward callback into the RewardedVideoOver_ADS event. Init must run before ShowAds or any
 * callback, because a unit is only in the dictionary once Init has added it.
 */
using System.Collections.Generic;
using UnityEngine;
using SolsaVia;

namespace CyneVel
{
    public class SXAdsManager : ISXADSListener
    {
        /// <summary>
        /// Event names on SXEventManager: the manager listens for Remove_ADS, and
        /// SXRewardedvideoUnit raises RewardedVideoOver_ADS with a bool that is true only for a
        /// "complete" reward.
        /// </summary>
        public static string Remove_ADS = "RemoveADS";
        public static string RewardedVideoOver_ADS = "RewardedVideoOverADS";

        private static SXAdsManager _instance = null;
        /// <summary>
        /// The instance is created lazily, so the first access runs the constructor, which hooks
        /// the Remove_ADS event.
        /// </summary>
        public static SXAdsManager SP
        {
            get
            {
                if(_instance == null)
                {
                    _instance = new SXAdsManager();
                }
                return _instance;
            }
        }

        private SXADSPlugin m_SXADSPlugin = null;
        /// <summary>
        /// Units are keyed by AdsID; only units added by Init and not removed by _onRemoveADS can
        /// receive calls or callbacks.
        /// </summary>
        private Dictionary<string, SXAdsUnit> m_ADSUnits = null;
        /// <summary>
        /// Set by _onRemoveADS; once true, a later Init registers only rewarded-video units.
        /// </summary>
        private bool m_removeAds = false;

        public SXAdsManager()
        {
            m_ADSUnits = new Dictionary<string, SXAdsUnit>(4);
            SXEventManager.SP.AddEvent(Remove_ADS, _onRemoveADS, this);
        }

        public void Empty()
        {

        }

        /// <summary>
        /// adsConfig and scaleFactor go to CyneVelMgr.InitADS before any unit is created, because
        /// SXAdsUnit.Create reads CyneVelMgr.SXADSPlugin. A duplicate AdsID in the list makes
        /// Dictionary.Add throw after that unit has already been created and loaded, and the
        /// remaining units are skipped.
        /// </summary>
        public void Init(List<SXAdsUnit> list, string adsConfig, float scaleFactor)
        {
            CyneVelMgr.InitADS(adsConfig, scaleFactor);
            CyneVelMgr.ADSListener = this;
            Loom.Initialize();
            int num = list.Count;
            for (int i = 0; i < num; i++)
            {
                if (list[i].IsRewardedVideoAds || !m_removeAds)
                {
                    list[i].Create();
                    list[i].Load();
                    m_ADSUnits.Add(list[i].AdsID, list[i]);
                }
            }
        }

        /// <summary>
        /// Reused as the out target of every TryGetValue lookup below rather than a local.
        /// </summary>
        private SXAdsUnit m_SXAdsUnit = null;
        /// <summary>
        /// Returns SXAdsCode.Null for an ID that is not registered; otherwise returns the unit's
        /// own code, e.g. None for a banner.
        /// </summary>
        public SXAdsCode ShowAds(string adsID)
        {
            if(m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                return m_SXAdsUnit.ShowAds();
            }
            return SXAdsCode.Null;
        }

        /// <summary>
        /// Converts the point through CyneVelUtils.GetCustomBannerPosition with the given camera,
        /// shows the unit, then applies the converted x and y. The returned code comes from
        /// ShowAds, not from the move.
        /// </summary>
        public SXAdsCode ShowAds(string adsID, Vector2 pos, Camera camera)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                Vector2Int vector2Int = CyneVelUtils.GetCustomBannerPosition(pos, camera);
                SXAdsCode result = m_SXAdsUnit.ShowAds();
                m_SXAdsUnit.ForceUpdatePosition(vector2Int.x, vector2Int.y);
                return result;
            }
            return SXAdsCode.Null;
        }

        public void HideAds(string adsID)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                m_SXAdsUnit.HideAds();
            }
        }

        /// <summary>
        /// An unknown ID gives false here, and also in AdsIsPermission below.
        /// </summary>
        public bool AdsIsReady(string adsID)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                return m_SXAdsUnit.AdsIsReady();
            }
            return false;
        }

        public bool AdsIsPermission(string adsID)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                return m_SXAdsUnit.IsPermission();
            }
            return false;
        }

        public void ForceUpdatePosition(string adsID, int x, int y)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                m_SXAdsUnit.ForceUpdatePosition(x, y);
            }
        }

        /// <summary>
        /// The keys are copied into a new list first, because removing entries while enumerating
        /// the dictionary itself would throw. Rewarded-video units are kept; every other unit is
        /// destroyed, which also cancels its pending reload, and then removed.
        /// </summary>
        private void _onRemoveADS(string tag, params object[] args)
        {
            m_removeAds = true;
            var keys = new List<string>(m_ADSUnits.Keys);
            var enumrator = keys.GetEnumerator();
            while(enumrator.MoveNext())
            {
                var unit = m_ADSUnits[enumrator.Current];
                if (!(unit is SXRewardedvideoUnit))
                {
                    unit.Destory();
                    m_ADSUnits.Remove(enumrator.Current);
                }
            }
        }

        /// <summary>
        /// Each native callback looks up the unit by ID and forwards the call, ignoring unknown or
        /// removed IDs. errorReason, and the amount in onAdRewarded, are not passed on.
        /// </summary>
        public void onAdLoaded(string adsID)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                m_SXAdsUnit.onAdLoaded();
            }
        }
        public void onAdFailedToLoad(string adsID, string errorReason)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                m_SXAdsUnit.onAdFailedToLoad();
            }
        }
        public void onAdStarted(string adsID)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                m_SXAdsUnit.onAdStarted();
            }
        }
        public void onAdOpened(string adsID)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                m_SXAdsUnit.onAdOpened();
            }
        }

        public void onAdClosed(string adsID)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                m_SXAdsUnit.onAdClosed();
            }
        }
        public void onAdLeftApplication(string adsID)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                m_SXAdsUnit.onAdLeftApplication();
            }
        }
        /// <summary>
        /// Unlike the other callbacks, the lookup and reward handling are queued through
        /// Loom.QueueOnMainThread rather than run directly on the calling thread.
        /// </summary>
        public void onAdRewarded(string adsID, string type, float amount)
        {
            Loom.QueueOnMainThread((param) =>
            {
                if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
                {
                    m_SXAdsUnit.onAdRewarded(type);
                }
            });
        }
        public void onAdCompleted(string adsID)
        {
            if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
            {
                m_SXAdsUnit.onAdCompleted();
            }
        }
    }

    /// <summary>
    /// Create must run before Load, Show or any other plugin call, because it fetches the plugin. A
    /// failed load is retried after m_ReLoadTime until a load succeeds or the unit is destroyed.
    /// </summary>
    public class SXAdsUnit
    {
        protected string m_AdsID;
        protected bool m_IsRewardedVideoAds;
        /// <summary>
        /// Set only by Create; every plugin call below depends on it.
        /// </summary>
        protected SXADSPlugin m_SXADSPlugin;

        protected bool IsFailed
        {
            get
            {
                return m_IsFailed;
            }
        }

        public bool IsRewardedVideoAds
        {
            get
            {
                return m_IsRewardedVideoAds;
            }
        }

        public string AdsID
        {
            get
            {
                return m_AdsID;
            }
        }

        public SXAdsUnit(string adsID, bool isRewardedvideo)
        {
            m_AdsID = adsID;
            m_IsRewardedVideoAds = isRewardedvideo;
        }

        public void Create()
        {
            m_SXADSPlugin = CyneVelMgr.SXADSPlugin;
            m_SXADSPlugin.Create(m_AdsID);
        }

        public void Load()
        {
            m_SXADSPlugin.LoadAds(m_AdsID);
        }

        /// <summary>
        /// Delay given to the schedule when a load fails, 45 by default. SetReLoadTime affects only
        /// later failures, because the value is passed when the retry is scheduled.
        /// </summary>
        private float m_ReLoadTime = 45;
        /// <summary>
        /// Set on a failed load and cleared on a successful one; SXInterstitialUnit reads it
        /// through IsFailed to skip automatic shows.
        /// </summary>
        private bool m_IsFailed = false;
        public void SetReLoadTime(float time)
        {
            m_ReLoadTime = time;
        }

        /// <summary>
        /// The base version returns None without showing; each subclass decides whether and when to
        /// call the plugin.
        /// </summary>
        public virtual SXAdsCode ShowAds()
        {
            return SXAdsCode.None;
        }

        public virtual void HideAds()
        {
            m_SXADSPlugin.HideAds(m_AdsID);
        }

        public virtual bool AdsIsReady()
        {
            return m_SXADSPlugin.AdsIsReady(m_AdsID);
        }

        public virtual void ForceUpdatePosition(int x, int y)
        {
            m_SXADSPlugin.ForceUpdatePosition(m_AdsID, x, y);
        }

        public virtual void Destory()
        {
            // A pending retry goes with the unit.
            SXSchedule.SP.RemoveSchedule(_timerLoadAds, this);
            m_SXADSPlugin.Destory(m_AdsID);
        }

        public virtual bool IsPermission()
        {
            return m_SXADSPlugin.IsPermission(m_AdsID);
        }

        /// <summary>
        /// A successful load cancels any retry still pending from an earlier failure.
        /// </summary>
        public virtual void onAdLoaded()
        {
            m_IsFailed = false;
            SXSchedule.SP.RemoveSchedule(_timerLoadAds, this);
        }
        /// <summary>
        /// Each failure schedules _timerLoadAds after m_ReLoadTime, which calls Load again.
        /// </summary>
        public virtual void onAdFailedToLoad()
        {
            m_IsFailed = true;
            SXSchedule.SP.AddScheduleTimer(_timerLoadAds, this, m_ReLoadTime);
        }

        private void _timerLoadAds(float dlt)
        {
            Load();
        }

        public virtual void onAdOpened()
        {

        }

        public virtual void onAdClosed()
        {

        }

        public virtual void onAdLeftApplication()
        {

        }

        public virtual void onAdStarted()
        {

        }

        public virtual void onAdRewarded(string type)
        {

        }

        public virtual void onAdCompleted()
        {

        }
    }

    public class SXBannerUnit : SXAdsUnit
    {
        public SXBannerUnit(string adsID) : base(adsID, false) { }

        /// <summary>
        /// Banners always report None, whether or not the plugin shows anything.
        /// </summary>
        public override SXAdsCode ShowAds()
        {
            m_SXADSPlugin.ShowAds(m_AdsID);
            return SXAdsCode.None;
        }
    }

    public class SXInterstitialUnit : SXAdsUnit
    {
        public SXInterstitialUnit(string adsID) : base(adsID, false) { }

        /// <summary>
        /// m_TimeFullAuto true means the timer shows the ad and ShowAds does nothing. m_FullTime is
        /// the interval, where 0 or less means no timing. m_Timing says whether _interstitialTime
        /// is counting.
        /// </summary>
        private bool m_TimeFullAuto = false;
        private float m_FullTime = 0;
        private bool m_Timing = false;

        /// <summary>
        /// With no interval, every call shows the ad if it is ready. With an interval, a show only
        /// happens once the timer has set m_TimeFull; an OK show clears the flag and restarts
        /// counting, while NoReady leaves the flag set so the next call tries again. During the
        /// countdown the result is None. Example with Init(false, 180): calls before 180 has
        /// accumulated return None, and the first call after that returns OK if the ad is ready.
        /// </summary>
        public override SXAdsCode ShowAds()
        {
            var code = SXAdsCode.None;
            if(m_TimeFullAuto)
            {
                return code;
            }
            if(m_FullTime > 0)
            {
                if(m_TimeFull)
                {
                    code = _showInterstitial();
                    if(SXAdsCode.OK == code)
                    {
                        m_TimeFull = false;
                        m_Timing = true;
                    }
                }
            }
            else
            {
                code = _showInterstitial();
            }
            return code;
        }

        /// <summary>
        /// time defaults to -1, which leaves the schedule unregistered and m_Timing false, so
        /// ShowAds shows on every call.
        /// </summary>
        public void Init(bool autoShow, float time = -1)
        {
            m_TimeFullAuto = autoShow;
            m_FullTime = time;
            if (m_FullTime > 0)
            {
                m_Timing = true;
                // Registers the counter; Destory removes it.
                SXSchedule.SP.AddScheduleEntry(_interstitialTime, this);
            }
        }

        /// <summary>
        /// Removes the interval counter before the base cancels the reload retry and destroys the
        /// plugin ad.
        /// </summary>
        public override void Destory()
        {
            SXSchedule.SP.RemoveSchedule(_interstitialTime, this);
            base.Destory();
        }

        private float m_CurTime = 0;
        private bool m_TimeFull = false;
        /// <summary>
        /// Adds dlt on each tick while m_Timing is set. In auto mode, reaching m_FullTime shows the
        /// ad and resets the count only on an OK show; after a failed load or NoReady the count
        /// stays at or above the interval, so every following tick tries again. In manual mode it
        /// sets m_TimeFull and stops counting until ShowAds succeeds. Example: an interval of 180
        /// with ticks of 60 is reached on the third tick.
        /// </summary>
        private void _interstitialTime(float dlt)
        {
            if(!m_Timing)
            {
                return;
            }
            m_CurTime += dlt;
            if(m_CurTime >= m_FullTime)
            {
                if(m_TimeFullAuto)
                {
                    if(IsFailed)
                    {
                        return;
                    }
                    if(SXAdsCode.OK != _showInterstitial())
                    {
                        return;
                    }
                }
                else
                {
                    m_TimeFull = true;
                    m_Timing = false;
                }
                m_CurTime = 0;
            }
        }

        /// <summary>
        /// Shows only when the plugin reports the ad ready; otherwise returns NoReady without
        /// calling ShowAds.
        /// </summary>
        private SXAdsCode _showInterstitial()
        {
            var code = SXAdsCode.NoReady;
            if (m_SXADSPlugin.AdsIsReady(m_AdsID))
            {
                m_SXADSPlugin.ShowAds(m_AdsID);
                code = SXAdsCode.OK;
            }
            return code;
        }

        public override void onAdLoaded()
        {
            base.onAdLoaded();
        }
        public override void onAdFailedToLoad()
        {
            base.onAdFailedToLoad();
        }
        /// <summary>
        /// Clears the background-pause flag set in onAdOpened and starts loading another ad right
        /// after the close.
        /// </summary>
        public override void onAdClosed()
        {
            CyneVelMgr.SetAppPauseOnBackground(false);
            Load();
        }
        public override void onAdOpened()
        {
            CyneVelMgr.SetAppPauseOnBackground(true);
        }
    }

    public class SXRewardedvideoUnit : SXAdsUnit
    {
        public SXRewardedvideoUnit(string adsID) : base(adsID, true) { }

        /// <summary>
        /// Permission is checked before readiness, so a unit without permission reports
        /// NoPermission even when an ad is loaded.
        /// </summary>
        public override SXAdsCode ShowAds()
        {
            if(!m_SXADSPlugin.IsPermission(m_AdsID))
            {
                return SXAdsCode.NoPermission;
            }
            if (m_SXADSPlugin.AdsIsReady(m_AdsID))
            {
                m_SXADSPlugin.ShowAds(m_AdsID);
                return SXAdsCode.OK;
            }
            return SXAdsCode.NoReady;
        }

        public override void onAdLoaded()
        {
            base.onAdLoaded();
        }
        public override void onAdFailedToLoad()
        {
            base.onAdFailedToLoad();
        }
        /// <summary>
        /// Same as the interstitial close, except that here the pause flag was set in onAdStarted
        /// rather than onAdOpened.
        /// </summary>
        public override void onAdClosed()
        {
            CyneVelMgr.SetAppPauseOnBackground(false);
            Load();
        }
        public override void onAdStarted()
        {
            CyneVelMgr.SetAppPauseOnBackground(true);
        }
        /// <summary>
        /// Only the type string "complete" counts as success; any other type raises
        /// RewardedVideoOver_ADS with false.
        /// </summary>
        public override void onAdRewarded(string type)
        {
            _rewardedVideoOver( "complete" == type);
        }
        private void _rewardedVideoOver(bool isOK)
        {
            SXEventManager.SP.ExecuteEvent(SXAdsManager.RewardedVideoOver_ADS, isOK);
        }
    }


    /// <summary>
    /// ADS插件
    /// </summary>
    public abstract class SXADSPlugin
    {
        protected SXADSPlugin()
        {
        }

        /// <summary>
        /// Every member takes the ad ID as name. SXAdsUnit calls Create for an ID before any other
        /// member, and nothing in this file calls CreateCustom.
        /// </summary>
        public abstract void Create(string name);

        public abstract void CreateCustom(string name, int x, int y, int width, int height);

        public abstract void LoadAds(string name);

        public abstract void ShowAds(string name);

        public abstract void HideAds(string name);

        public abstract bool AdsIsReady(string name);

        public abstract void ForceUpdatePosition(string name, int x, int y);

        public abstract void Destory(string name);

        public abstract bool IsPermission(string name);
    }
}
