/*
 * Static interstitial-ad commands pass through InterSend to the Android plugin, gated on m_init,
 * which only OnInterInited sets. f_InterQuit ties an ad to leaving the app. If initialized, it
 * sets m_interFinish and asks for load-and-show, and the app then quits when the ad closes or
 * fails to load. If not initialized, it quits at once. The other On methods only log the response.
 */
using UnityEngine;

namespace Ralvoro.Admob.Inter
{
    /// <summary>
    /// Listener.
    /// Инициализация.
    /// </summary>
    public class Inter : InterSend
    {
        private static bool m_init = false;

        /// <summary>
        /// Once true it never resets, so any later close or load failure also quits the app.
        /// </summary>
        private static bool m_interFinish = false;

        /// <summary>
        /// Метод инициализации на основании idInter.
        /// </summary>
        public static void f_Init(string _idInter)
        {
            f_SentInit(_idInter);
        }

        /// <summary>
        /// Метод загрузки и показа весодержания.
        /// </summary>
        public static void f_LoadAndShow()
        {
            if (m_init)
            {
                f_SentOther("loadAndShow");
            }
        }

        /// <summary>
        /// Метод загрузки весодержания.
        /// </summary>
        public static void f_Load()
        {
            if (m_init)
            {
                f_SentOther("load");
            }
        }

        /// <summary>
        /// Метод показа весодержания.
        /// </summary>
        public static void f_Show()
        {
            if (m_init)
            {
                f_SentOther("show");
            }
        }

        public static void f_InterQuit()
        {
            if (m_init)
            {
                m_interFinish = true;
                // f_LoadAndShow checks m_init again; it is true on this path, so the request is
                // always sent.
                f_LoadAndShow();
            }
            else
            {
                Application.Quit();
            }
        }

        public void OnInterInited(string _response)
        {
            print("Inited-" + _response);

            if (!m_init)
            {
                m_init = true;
            }
        }

        public void OnInterLoaded(string _response)
        {
            print("Loaded-" + _response);
        }

        public void OnInterFailedToLoad(string _response)
        {
            print("FailedToLoad-" + _response);

            if (m_interFinish)
            {
                Application.Quit();
            }
        }

        public void OnInterOpened(string _response)
        {
            print("Opened-" + _response);
        }

        /// <summary>
        /// Unlike the other handlers, this one logs nothing.
        /// </summary>
        public void OnInterClosed(string _response)
        {
            if (m_interFinish)
            {
                Application.Quit();
            }
        }

        public void OnInterLeftApplication(string _response)
        {
            print("LeftApplication-" + _response);
        }
    }
}
