/*
 * Forwards each ad call of SXADSPlugin to a Java object on Android through AndroidJavaObject.Call,
 * passing the ad name and any position or size arguments unchanged. The Java object is handed in
 * at construction and kept in a static field, so all instances share the one given most recently.
 * Each method first checks that object for null. If it is null, the void calls do nothing and the
 * two bool queries return false.
 */
using UnityEngine;

namespace CyneVel.Android
{
    public class SXADSPluginAndroid : SXADSPlugin
    {
        /// <summary>
        /// Static, so constructing a second instance replaces the wrapper that every existing
        /// instance uses.
        /// </summary>
        static AndroidJavaObject m_SXADSWarpper;

        public SXADSPluginAndroid(AndroidJavaObject SXADSWarpper)
        {
            m_SXADSWarpper = SXADSWarpper;
        }


        public override void Create(string name)
        {
            if (m_SXADSWarpper != null)
            {
                // The string must match the Java method name exactly, because Call finds the
                // method at run time by name and argument types.
                m_SXADSWarpper.Call("Create", name);
            }
        }
        public override void CreateCustom(string name, int x, int y, int width, int height)
        {
            if (m_SXADSWarpper != null)
            {
                m_SXADSWarpper.Call("CreateCustom", name, x, y, width, height);
            }
        }

        public override bool AdsIsReady(string name)
        {
            if(m_SXADSWarpper != null)
            {
                // A false result here or in IsPermission can also mean there is no wrapper, so
                // callers cannot tell that case apart from an ad that is not ready.
                return m_SXADSWarpper.Call<bool>("AdsIsReady", name);
            }

            return false;
        }

        public override void HideAds(string name)
        {
            if (m_SXADSWarpper != null)
            {
                m_SXADSWarpper.Call("HideAds", name);
            }
        }
        public override void LoadAds(string name)
        {
            if (m_SXADSWarpper != null)
            {
                m_SXADSWarpper.Call("LoadAds", name);
            }
        }
        public override void ShowAds(string name)
        {
            if (m_SXADSWarpper != null)
            {
                m_SXADSWarpper.Call("ShowAds", name);
            }
        }
        public override void ForceUpdatePosition(string name, int x, int y)
        {
            if (m_SXADSWarpper != null)
            {
                m_SXADSWarpper.Call("ForceUpdatePosition", name, x, y);
            }
        }
        public override void Destory(string name)
        {
            if (m_SXADSWarpper != null)
            {
                m_SXADSWarpper.Call("Destory", name);
            }
        }

        public override bool IsPermission(string name)
        {
            if (m_SXADSWarpper != null)
            {
                return m_SXADSWarpper.Call<bool>("IsPermission", name);
            }

            return false;
        }
    }
}
