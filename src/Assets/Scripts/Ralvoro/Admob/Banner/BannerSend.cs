/*
 * Each method makes new JNI handles to Unity's current activity and to the plugin class
 * com.ralvoro.admob.Banner, then calls a static Java method by name. On any platform other than
 * Android, each method returns at once, so the editor does nothing.
 */
using UnityEngine;

namespace Ralvoro.Admob.Banner
{
    public class BannerSend : MonoBehaviour
    {
        /// <summary>
        /// Argument order must match the Java init signature: position, the two offsets, the
        /// activity, then the ad id.
        /// </summary>
        protected static void f_SentInit(string _idBanner, int _bPos, float _offsetX, float _offsetY)
        {
            if (Application.platform != RuntimePlatform.Android)
                return;

            AndroidJavaClass m_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject m_activity = m_class.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass m_pluginClass = new AndroidJavaClass("com.ralvoro.admob.Banner");

            m_pluginClass.CallStatic("init", _bPos, _offsetX, _offsetY, m_activity, _idBanner);
        }

        protected static void f_SentOther(string _method)
        {
            if (Application.platform != RuntimePlatform.Android)
                return;

            AndroidJavaClass m_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject m_activity = m_class.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass m_pluginClass = new AndroidJavaClass("com.ralvoro.admob.Banner");

            // _method names a static Java method with no parameters, such as "show", "refresh" or
            // "hide" from Banner.
            m_pluginClass.CallStatic(_method);
        }

        protected static void f_SentOther(string _method, int _bPos, float _offsetX, float _offsetY)
        {
            if (Application.platform != RuntimePlatform.Android)
                return;

            AndroidJavaClass m_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject m_activity = m_class.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass m_pluginClass = new AndroidJavaClass("com.ralvoro.admob.Banner");

            // Used for "position": the int and the two floats are passed to Java as int and float
            // arguments in that order.
            m_pluginClass.CallStatic(_method, _bPos, _offsetX, _offsetY);
        }
    }
}
