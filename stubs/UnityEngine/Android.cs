// Stand-in for Unity's Android side (AndroidJavaClass, AndroidJavaObject) and the Java plug-ins that the game calls.
// Each call is written to the log. The AdMob plug-in classes answer as the ad network would, by sending the
// listener's callbacks to the GameObject named ManagerGoogle at the next frame; the device has no android_id.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string m_Name;

		public AndroidJavaObject(string _name)
		{
			m_Name = _name;
		}

		public T Call<T>(string _method, params object[] _args)
		{
			return (T)(object)new AndroidJavaObject(m_Name + "." + _method + "()");
		}

		public override string ToString()
		{
			return m_Name;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly Dictionary<string, string[]> md_Answers = new Dictionary<string, string[]>
		{
			{ "com.ralvoro.admob.Interstitial.init", new[] { "OnInterInited" } },
			{ "com.ralvoro.admob.Interstitial.load", new[] { "OnInterLoaded" } },
			{ "com.ralvoro.admob.Interstitial.show", new[] { "OnInterOpened", "OnInterClosed" } },
			{ "com.ralvoro.admob.Interstitial.loadAndShow", new[] { "OnInterLoaded", "OnInterOpened", "OnInterClosed" } },
			{ "com.ralvoro.admob.Banner.init", new[] { "OnBannerInited", "OnBannerLoaded" } },
		};

		public AndroidJavaClass(string _name) : base(_name)
		{
		}

		public T GetStatic<T>(string _field)
		{
			return (T)(object)new AndroidJavaObject(m_Name + "." + _field);
		}

		public void CallStatic(string _method, params object[] _args)
		{
			string call = m_Name + "." + _method;
			Debug.Log("android " + call + "(" + string.Join(", ", _args) + ")");
			foreach (string callback in md_Answers.TryGetValue(call, out string[] callbacks) ? callbacks : new string[0])
			{
				Engine.f_Later(0, null, () => GameObject.Find("ManagerGoogle")?.SendMessage(callback, "ok"));
			}
		}

		/// <summary>
		/// Settings$Secure.getString: this device has no id to give.
		/// </summary>
		public T CallStatic<T>(string _method, params object[] _args)
		{
			CallStatic(_method, _args);
			return (T)(object)string.Empty;
		}
	}
}
