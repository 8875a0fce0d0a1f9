using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Google analytics base.
/// </summary>
public static class GoogleAnalyticsBase
{
	/// <summary>
	/// This is the PlayerPrefs key for the fallback client id. Renaming it makes existing installs
	/// generate and send a new id.
	/// </summary>
	const string key_ID_PLAYER_ANALITICKS = "ID_PLAYER_ANALITICKS";
	
	/// <summary>
	/// This hosts the request coroutines. Tracking calls work only after f_GoogleAnalyticsBase has
	/// stored it.
	/// </summary>
	static MonoBehaviour m_mono;
	
	/// <summary>
	/// Идентификатор аналитики.
	/// </summary>
	static string m_idAppAnalitics = string.Empty;
	
	/// <summary>
	/// Идентификатор устройства.
	/// </summary>
	static string m_deviceID;
	
	/// <summary>
	/// Версия приложения.
	/// </summary>
	static string m_versionApp = string.Empty;
	
	/// <summary>
	/// Bundle identifier.
	/// </summary>
	static string m_bundleIndentifier = string.Empty;

    /// <summary>
    /// Application name.
    /// </summary>
    static string m_appname = string.Empty;

	/// <summary>
	/// Main screen name.
	/// </summary>
	static string m_mainScreen = string.Empty;
	
	/// <summary>
	/// Адрес отправки данных.
	/// </summary>
	static readonly string m_googleURL = "http://www.google-analytics.com/collect";
	
	/// <summary>
	/// Разрешение экрана.
	/// </summary>
	static string m_deviceScreenResolution;
	
	/// <summary>
	/// Размер viewport'а.
	/// </summary>
	static string m_deviceViewportSize;
	
	/// <summary>
	/// Язык пользователя.
	/// </summary>
	static string m_deviceUserLanguage;
	
	/// <summary>
	/// State of the is init.
	/// </summary>
	[HideInInspector]
	static public bool m_isInit = false;
	
	
	/// <summary>
	/// Init the specified _idAppAnalitics, _bundleVersion and _bundleIdentifier.
	/// </summary>
	/// <param name="_idAppAnalitics">Identifier app analitics.</param>
	/// <param name="_bundleVersion">Version app.</param>
	/// <param name="_bundleIdentifier">Bundle identifier.</param>
	public static void f_GoogleAnalyticsBase(string _idAppAnalitics, string _bundleVersion, string _bundleIdentifier, MonoBehaviour _mono)
	{
		// Later calls keep the first values, including the first MonoBehaviour. GAB calls this
		// from both Awake and Start.
		if (!m_isInit)
		{
			m_idAppAnalitics = _idAppAnalitics;
			m_bundleIndentifier = _bundleIdentifier;

			// The identifier needs at least three dot-separated parts, or indexing throws. For
			// example, "a.b.c" gives m_appname "c" and m_mainScreen "b.c".
			string[] strs = m_bundleIndentifier.Split('.');
			m_appname = strs[2];
			m_mainScreen = strs[1] + "." + strs[2];

			// For example, appname "c" with version "Google_1.0.2" gives "c_Google_1.0.2".
			m_versionApp = m_appname + "_" + _bundleVersion;

		    m_mono = _mono;
			
			// Get device screen parameters.
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject m_activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject contentResolver = m_activity.Call<AndroidJavaObject>("getContentResolver");
			AndroidJavaClass secureSettings = new AndroidJavaClass("android.provider.Settings$Secure");
			// The secure android_id serves as the client id sent as cid.
			m_deviceID = secureSettings.CallStatic<string>("getString", contentResolver, "android_id");
		
			if (m_deviceID.Length == 0)
			{
				// The generated id is persisted, so the client id stays the same across launches
				// when the device gives no id.
				if (!PlayerPrefs.HasKey(key_ID_PLAYER_ANALITICKS))

				{
					// Time and a random number are hashed to an int string. The result only needs
					// to differ between installs; it does not need to be reproducible.
					string timeNass = (Time.time * 1000).ToString() + (new System.Random()).Next().ToString();

					m_deviceID = "rnd." + timeNass.GetHashCode().ToString();
					PlayerPrefs.SetString(key_ID_PLAYER_ANALITICKS, m_deviceID);
				}
				else
				{
					m_deviceID = PlayerPrefs.GetString(key_ID_PLAYER_ANALITICKS);
				}
			}

            // The window size is sent as sr and the display mode as vp. Both are read once here,
            // so later resolution changes are not reported.
            m_deviceScreenResolution = Screen.width + "x" + Screen.height;
			m_deviceViewportSize = Screen.currentResolution.width + "x" + Screen.currentResolution.height;
			m_deviceUserLanguage = Application.systemLanguage.ToString();
			
			// This is set last, so if anything above throws, initialisation is retried on the next
			// call.
			m_isInit = true;
		}
	}


    /// <summary>
    /// Adds the default fields.
    /// </summary>
    /// <param name="_params">Parameters.</param>
    static void AddDefaultFields(ref WWWForm _params)
	{
		// These fields are common to every hit: protocol version, property id, client id, app name
		// and version, screen, viewport and language. They are read at call time, so before init
		// they are empty or unset.
		_params.AddField("v", 1);
		_params.AddField("tid", m_idAppAnalitics);
		_params.AddField("cid", m_deviceID);
		_params.AddField("an", m_appname);
		_params.AddField("av", m_versionApp);
		_params.AddField("sr", m_deviceScreenResolution);
		_params.AddField("vp", m_deviceViewportSize);
		_params.AddField("ul", m_deviceUserLanguage);
	}
	
	
	/// <summary>
	/// Track_Session the specified start or end Session.
	/// </summary>
	/// <param name="_session">If set to <c>true</c> start Session.</param>
	public static void f_Track_Session(bool _session)
	{
		WWWForm tFormGA = new WWWForm();
		AddDefaultFields(ref tFormGA);

		tFormGA.AddField("t", "appview");
		// The screen name is the app name plus "." plus the enum name, for example "c.Default".
		tFormGA.AddField("cd", m_appname + "." + GAB.AppScreens.Default);
		
		if(_session)
		{
			// true marks a session start and false marks its end. Both go out as an appview of the
			// default screen.
			tFormGA.AddField("sc", "start");
		}
		else
		{
			tFormGA.AddField("sc", "end");
		}
		
		MakeRequest(tFormGA);
	}

    /// <summary>
    /// Track_Main screen.
    /// </summary>
    public static void f_Track_ScreenMain()
    {
        WWWForm formGA = new WWWForm();
        AddDefaultFields(ref formGA);

        formGA.AddField("t", "appview");
        formGA.AddField("cd", m_appname + "." + GAB.AppScreens.Default);


        MakeRequest(formGA);
    }

    /// <summary>
    /// Track_Current screen.
    /// </summary>
    public static void f_Track_ScreenCur(string _localScreen)
    {
        WWWForm formGA = new WWWForm();
        AddDefaultFields(ref formGA);

        formGA.AddField("t", "appview");
        // _localScreen is appended after the app name, for example "c.Game".
        formGA.AddField("cd", m_appname + "." + _localScreen);

        MakeRequest(formGA);
    }
	
	
	/// <summary>
	/// Track_Event the specified _category, _action, _label and _value.
	/// </summary>
	/// <param name="_category">Category.</param>
	/// <param name="_action">Action.</param>
	/// <param name="_label">Label.</param>
	/// <param name="_value">Value.</param>
	public static void f_Track_Event(string _category, string _action, string _label, int _value)
	{
		WWWForm tFormGA = new WWWForm();
		AddDefaultFields(ref tFormGA);

		tFormGA.AddField("t", "event");
		tFormGA.AddField("ec", _category);
		tFormGA.AddField("ea", _action);
		tFormGA.AddField("el", _label);
		// The value comes from GAB_Event, which keeps it at 1 or above.
		tFormGA.AddField("ev", _value);
		
		MakeRequest(tFormGA);
	}
	
	
	/// <summary>
	/// Track_Timing the specified _category, _userTimingVarName, _timeInMS and _timingLabel.
	/// </summary>
	/// <param name="_category">Category.</param>
	/// <param name="_userTimingVarName">User timing variable name.</param>
	/// <param name="_timeInMS">Time in millisecinds.</param>
	/// <param name="_timingLabel">Timing label.</param>
	public static void f_Track_Timing(string _category, string _userTimingVarName, int _timeInMS, string _timingLabel)
	{
		WWWForm tFormGA = new WWWForm();
		AddDefaultFields(ref tFormGA);
		
		tFormGA.AddField("t", "timing");
		tFormGA.AddField("utc", _category);
		tFormGA.AddField("utv", _userTimingVarName);
		// The time is in milliseconds, as computed by GAB_Timing.
		tFormGA.AddField("utt", _timeInMS);
		tFormGA.AddField("utl", _timingLabel);
		
		MakeRequest(tFormGA);
	}

	/// <summary>
	/// Track_Transaction the specified _transactionId, _affiliation, _revenue, _tax, _shipping and _currencyCode.
	/// </summary>
	/// <param name="_transactionId">Transaction identifier.</param>
	/// <param name="_affiliation">Affiliation.</param>
	/// <param name="_revenue">Revenue.</param>
	/// <param name="_tax">Tax.</param>
	/// <param name="_shipping">Shipping.</param>
	/// <param name="_currencyCode">Currency code.</param>
	public static void f_Track_Transaction
	(
		string _transactionId,
		string _affiliation,
		string _revenue,
		string _tax,
		string _shipping,
		string _currencyCode
	)
	{
		WWWForm tFormGA = new WWWForm();
		AddDefaultFields(ref tFormGA);
		
		// Items link to this hit through ti, so an item must use the same transaction id.
		tFormGA.AddField("t", "transaction");

        tFormGA.AddField("ti", _transactionId);
		tFormGA.AddField("ta", _affiliation);
		tFormGA.AddField("tr", _revenue);
		tFormGA.AddField("tt", _tax);
		tFormGA.AddField("ts", _shipping);
		tFormGA.AddField("cu", _currencyCode);
		
		MakeRequest(tFormGA);
	}
	
	
	/// <summary>
	/// Track_Item the specified _transactionId, _name, _sku, _category, _price, _quantity and _currencyCode.
	/// </summary>
	/// <param name="_transactionId">Transaction identifier.</param>
	/// <param name="_name">Name.</param>
	/// <param name="_sku">Sku.</param>
	/// <param name="_category">Category.</param>
	/// <param name="_price">Price.</param>
	/// <param name="_quantity">Quantity.</param>
	/// <param name="_currencyCode">Currency code.</param>
	public static void f_Track_Item
	(
		string _transactionId,
		string _name,
		string _sku,
		string _category,
		string _price,
		string _quantity,
		string _currencyCode
	)
	{
		WWWForm tFormGA = new WWWForm();
		AddDefaultFields(ref tFormGA);
		
		tFormGA.AddField("t", "item");

		tFormGA.AddField("ti", _transactionId);
		tFormGA.AddField("in", _name);
		tFormGA.AddField("ic", _sku);
		tFormGA.AddField("iv", _category);
		tFormGA.AddField("ip", _price);
		tFormGA.AddField("iq", _quantity);
		tFormGA.AddField("cu", _currencyCode);

		MakeRequest(tFormGA);
	}
	
	
	/// <summary>
	/// Makes the request.
	/// </summary>
	/// <param name="_params">Parameters.</param>
	static void MakeRequest(WWWForm _params)
	{
		// This is a fire-and-forget POST. Nothing retries it, and the caller gets no result.
		WWW www = new WWW(m_googleURL, _params);
		m_mono.StartCoroutine(WaitForRequest(www));
	}
	
	
	/// <summary>
	/// Waits for request.
	/// </summary>
	/// <param name="www">Www.</param>
	static IEnumerator WaitForRequest(WWW www)
	{
		// Yielding the WWW suspends the coroutine until the request finishes.
		yield return www;

		// check for errors
		if (www.error != null)
		{
			// A failed hit is only logged and is not sent again.
			Debug.Log("WWW Error: " + www.error);
		}
	}
}
