/*
 * Static entry points for ads, store links and Android plug-ins. Interstitial and banner calls
 * pass through to the Inter and Banner classes, using the ad unit ids held here. The two rating
 * links log a GoTo event through GAB, stamped with Time.time, before opening their URL. The
 * billing and services plug-ins are started by calling their static init with the current Unity
 * activity.
 */
using UnityEngine;
using Ralvoro.Admob.Inter;
using Ralvoro.Admob.Banner;

public static class ManagerGoogle
{
	const string k_IdInter = "ca-app-pub-0000000000000000/0000000000";
	const string k_IdBanner = "ca-app-pub-0000000000000000/0000000000";
	const string k_UrlGoogle = "market://details?id=com.talvelin.babyshopingfree";
	const string k_UrlSite = "http://www.example.com";

	public static void f_InterInit()
	{
		Inter.f_Init(k_IdInter);
	}

	public static void f_InterLoad()
	{
		Inter.f_Load();
	}

	public static void f_InterShow()
	{
		Inter.f_Show();
	}

	public static void f_InterQuit(int _admob)
	{
		// Only an _admob of 1 leaves quitting to Inter.f_InterQuit; any other value quits at once.
		if (_admob == 1)
		{
			Inter.f_InterQuit();
		}
		else
		{
			Application.Quit();
		}
	}

	public static void f_BannerInit()
	{
		Banner.f_Init(k_IdBanner, (int)BannerPosition.PositionType.DownCenter, 0, 0);
	}

	public static void f_AssessYourGoogle()
	{
		f_GoTo(GAB_Event.ActionGoTo.AssessGoogle, k_UrlGoogle);
	}

	public static void f_AssessYourSite()
	{
		f_GoTo(GAB_Event.ActionGoTo.AssessSite, k_UrlSite);
	}

	static void f_GoTo(GAB_Event.ActionGoTo _action, string _url)
	{
		GAB.f_Track_Event(new GAB_Event(GAB_Event.Category.GoTo, _action, _url, Time.time));
		Application.OpenURL(_url);
	}

	public static void f_BillingInit()
	{
		f_PluginInit("com.ralvoro.google.billing.Billing");
	}

	public static void f_ServiceInit()
	{
		f_PluginInit("com.ralvoro.google.services.Services");
	}

	static void f_PluginInit(string _plugin)
	{
		// Off Android the Java bridge is skipped and the plug-in is not started.
		if (Application.platform != RuntimePlatform.Android)
			return;

		AndroidJavaClass m_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject m_activity = m_class.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass m_pluginClass = new AndroidJavaClass(_plugin);

		m_pluginClass.CallStatic("init", m_activity);
	}

	public static void f_ServiceStart()
	{
		Social.localUser.Authenticate(_success => MonoBehaviour.print("Authenticate-" + _success));
	}
}
