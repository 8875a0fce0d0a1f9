/*
 * Static banner-ad commands that pass through BannerSend to the Android plugin. f_Init is always
 * sent, while position, show, refresh and hide are sent only once m_init is true. m_init is set
 * only in OnBannerInited; that method and the other On methods log the response string with the
 * event name in front.
 */
using UnityEngine;

namespace Ralvoro.Admob.Banner
{
    public class Banner : BannerSend
    {
        /// <summary>
        /// Static, so it is shared by all instances; until OnBannerInited runs, every command
        /// except f_Init is dropped, not queued.
        /// </summary>
        private static bool m_init = false;

        public static void f_Init(string _idBanner, int _bPos, float _offsetX, float _offsetY)
        {
            f_SentInit(_idBanner, _bPos, _offsetX, _offsetY);
        }

        /// <summary>
        /// _bPos and both offsets go through unchecked; no range test is done on the int here.
        /// </summary>
        public static void f_Position(int _bPos, float _offsetX, float offsetY)
        {
            if (m_init)
            {
                f_SentOther("position", _bPos, _offsetX, offsetY);
            }
        }

        public static void f_Show()
        {
            if (m_init)
            {
                f_SentOther("show");
            }
        }

        public static void f_Refresh()
        {
            if (m_init)
            {
                f_SentOther("refresh");
            }
        }

        public static void f_Hide()
        {
            if (m_init)
            {
                f_SentOther("hide");
            }
        }

        public void OnBannerInited(string _response)
        {
            print("Inited-" + _response);
            m_init = true;
        }

        public void OnBannerLoaded(string _response)
        {
            print("Loaded-" + _response);
        }

        public void OnBannerFailedToLoad(string _response)
        {
            print("FailedToLoad-" + _response);
        }

        public void OnBannerOpened(string _response)
        {
            print("Opened-" + _response);
        }

        public void OnBannerLeftApplication(string _response)
        {
            print("LeftApplication-" + _response);
        }

        public void OnBannerClosed(string _response)
        {
            print("Closed-" + _response);
        }
    }
}
