/*
 * Follows the same JNI pattern as the banner sender but targets com.ralvoro.admob.Interstitial.
 * Each call gets the current activity and invokes a static Java method by name, returning at once
 * when not on Android.
 */
using UnityEngine;

namespace Ralvoro.Admob.Inter
{
    /// <summary>
    /// InterSend.
    /// Базовый класс посылки запросов на нативный код.
    /// </summary>
    public class InterSend : MonoBehaviour
    {
        protected static void f_SentInit(string _idInter)
        {
            if (Application.platform != RuntimePlatform.Android)
                return;

            AndroidJavaClass m_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject m_activity = m_class.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass m_pluginClass = new AndroidJavaClass("com.ralvoro.admob.Interstitial");

            // The Java init receives the activity first and the ad id second.
            m_pluginClass.CallStatic("init", m_activity, _idInter);
        }

        protected static void f_SentOther(string _method)
        {
            if (Application.platform != RuntimePlatform.Android)
                return;

            AndroidJavaClass m_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject m_activity = m_class.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass m_pluginClass = new AndroidJavaClass("com.ralvoro.admob.Interstitial");

            // _method is a parameterless Java method, such as "load", "show" or "loadAndShow" as
            // sent from Inter.
            m_pluginClass.CallStatic(_method);
        }
    }
}
