// Stand-in for the ad wrapper the CyneVel plugin's InitAds returns (Android side). It keeps each
// unit's state, prints what it loads, shows and hides, and reports to the listener proxy at the
// next update of the hidden JavaThread object, as from a Java thread.
//
// Config string (a plain stand-in for the SDK's ads config): entries "unitId=value" separated by
// ';', ',' or new lines; the value 0, false or no makes that unit not permitted, any other unit is.
// E.g. "" (all permitted) or "rewardedvideo=0".
// Kind by unit id: one containing "rewarded" is a rewarded video (a show reports started, rewarded
// "complete" 1 and closed), one containing "interstitial" an interstitial (opened, closed); a show of
// either needs a loaded ad and uses it up. Others are banners, shown until hidden.
// A test makes the next load of a unit fail with AdsWrapper.FailNextLoad.Add(unitId).
//
// Lines printed:
//   Ads init: <config>
//   Ads loaded: <id>                 Ads load failed: <id>
//   Ads show: <id>                   Ads show: <id> (not ready)       Ads show: <id> (no permission)
//   Ads hide: <id>                   Ads position: <id> <x>,<y>       Ads destroy: <id>
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JavaSide
{
    public class AdsWrapper
    {
        private class Unit
        {
            public bool Loaded;
            public bool Shown;
        }

        /// <summary>
        /// Unit ids whose next load fails; each entry is used up by one load.
        /// </summary>
        public static readonly HashSet<string> FailNextLoad = new HashSet<string>();

        /// <summary>
        /// The newest wrapper InitAds made.
        /// </summary>
        public static AdsWrapper Current { get; private set; }

        private readonly AndroidJavaProxy m_Listener;
        private readonly HashSet<string> m_Denied = new HashSet<string>();
        private readonly Dictionary<string, Unit> m_Units = new Dictionary<string, Unit>();

        public AdsWrapper(string config, AndroidJavaProxy listener)
        {
            m_Listener = listener;
            foreach (string entry in (config ?? "").Split(';', ',', '\n'))
            {
                string[] pair = entry.Split('=');
                if (pair.Length == 2 && Array.IndexOf(new[] { "0", "false", "no" }, pair[1].Trim().ToLowerInvariant()) >= 0)
                {
                    m_Denied.Add(pair[0].Trim());
                }
            }
            Current = this;
            Engine.Print("Ads init: " + config);
        }

        public bool IsShown(string name)
        {
            return Get(name).Shown;
        }

        public void Create(string name)
        {
            Get(name);
        }

        public void LoadAds(string name)
        {
            bool fail = FailNextLoad.Remove(name);
            JavaThread.Post(() =>
            {
                Get(name).Loaded = !fail;
                Engine.Print((fail ? "Ads load failed: " : "Ads loaded: ") + name);
                if (fail)
                {
                    m_Listener.Invoke("onAdFailedToLoad", new object[] { name, "no fill" });
                }
                else
                {
                    m_Listener.Invoke("onAdLoaded", new object[] { name });
                }
            });
        }

        public void ShowAds(string name)
        {
            Unit unit = Get(name);
            bool rewarded = name.Contains("rewarded");
            if (!IsPermission(name))
            {
                Engine.Print("Ads show: " + name + " (no permission)");
                return;
            }
            if (!rewarded && !name.Contains("interstitial"))
            {
                unit.Shown = true;
                Engine.Print("Ads show: " + name);
                return;
            }
            if (!unit.Loaded)
            {
                Engine.Print("Ads show: " + name + " (not ready)");
                return;
            }
            unit.Loaded = false;
            Engine.Print("Ads show: " + name);
            JavaThread.Post(() =>
            {
                if (rewarded)
                {
                    m_Listener.Invoke("onAdStarted", new object[] { name });
                    m_Listener.Invoke("onAdRewarded", new object[] { name, "complete", 1f });
                }
                else
                {
                    m_Listener.Invoke("onAdOpened", new object[] { name });
                }
                m_Listener.Invoke("onAdClosed", new object[] { name });
            });
        }

        public void HideAds(string name)
        {
            Get(name).Shown = false;
            Engine.Print("Ads hide: " + name);
        }

        public bool AdsIsReady(string name)
        {
            return Get(name).Loaded;
        }

        public void ForceUpdatePosition(string name, int x, int y)
        {
            Engine.Print("Ads position: " + name + " " + x + "," + y);
        }

        public void Destory(string name)
        {
            m_Units.Remove(name);
            Engine.Print("Ads destroy: " + name);
        }

        public bool IsPermission(string name)
        {
            return !m_Denied.Contains(name);
        }

        private Unit Get(string name)
        {
            Unit unit;
            if (!m_Units.TryGetValue(name, out unit))
            {
                unit = new Unit();
                m_Units.Add(name, unit);
            }
            return unit;
        }
    }
}
