/*
 * Drives the interstitial, banner and analytics components inside the test process, all on one
 * object named ManagerGoogle, and checks what they log. Log captures console output around a batch
 * of calls plus one engine frame, because plug-in answers are queued for the next frame and sent
 * to that object by name. Engine.m_Quit is static and shared, so each test that makes it true sets
 * it back to false. The Engine collection keeps these tests from running alongside other tests
 * that drive the same engine. The device-id test instead starts two separate game processes over
 * one phone directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ralvoro.Admob.Banner;
using Ralvoro.Admob.Inter;
using UnityEngine;
using Xunit;

/// <summary>
/// The Google parts called directly, as their own callers would, on the object ManagerGoogle that the plug-ins answer.
/// </summary>
[Collection("Engine")]
public class GoogleTests
{
	static GoogleTests()
	{
		// This runs before any test here touches game code, so PlayerPrefs written in this process
		// land in a fresh temporary directory.
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateTempSubdirectory().FullName);
		// Plug-in answers find their receiver by exactly this name and are dropped when no object
		// has it, so all three components must sit on this object.
		GameObject manager = new GameObject("ManagerGoogle");
		manager.AddComponent<Inter>();
		manager.AddComponent<Banner>();
		manager.AddComponent<GAB>();
	}

	/// <summary>
	/// What the calls and one frame after them logged.
	/// </summary>
	static string Log(Action _calls)
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		// Console.Out is global, so the finally restores it even when a call or the frame throws;
		// otherwise later output would go into this buffer.
		Console.SetOut(log);
		try
		{
			_calls();
			// This frame is needed because every plug-in answer is scheduled with
			// Engine.f_Later(0, …) and only runs on the next frame.
			Engine.f_Frame();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	[Fact]
	public void Interstitial_SendsNothingBeforeItsInit_ThenEachCallReachesThePlugin_AndQuitWaitsForTheAdToCloseOrFailToLoad()
	{
		// Before f_Init no call may reach the plug-in, yet f_InterQuit still sets Engine.m_Quit
		// straight away.
		Assert.DoesNotContain("android", Log(() => { Inter.f_Load(); Inter.f_Show(); Inter.f_LoadAndShow(); Inter.f_InterQuit(); }));
		Assert.True(Engine.m_Quit);
		// m_Quit is shared static state, so it is reset for the checks that follow.
		Engine.m_Quit = false;

		string log = Log(() => Inter.f_Init("id"));
		// The trailing newline pins the whole argument list: the current activity, then the id
		// given to f_Init.
		Assert.Contains("android com.ralvoro.admob.Interstitial.init(com.unity3d.player.UnityPlayer.currentActivity, id)\n", log);
		// This matches the plug-in's OnInterInited answer, sent with "ok"; without Log's frame it
		// would not appear.
		Assert.Contains("Inited-ok", log);
		Assert.Contains("Loaded-ok", Log(() => Inter.f_Load()));
		Assert.Contains("Opened-ok", Log(() => Inter.f_Show()));
		log = Log(() => Inter.f_LoadAndShow());
		Assert.Contains("android com.ralvoro.admob.Interstitial.loadAndShow()", log);
		Assert.Contains("Opened-ok", log);
		// loadAndShow is answered with loaded, opened and closed, yet only a quit request may end
		// the game.
		Assert.False(Engine.m_Quit);

		// After init, m_Quit is checked only after Log's frame, when the answers queued by these
		// calls have arrived.
		Log(() => Inter.f_InterQuit());
		Assert.True(Engine.m_Quit);
		Engine.m_Quit = false;

		// No plug-in call answers OnInterFailedToLoad, so the test sends it itself; a failed load
		// must set Engine.m_Quit as well.
		GameObject.Find("ManagerGoogle").SendMessage("OnInterFailedToLoad", "no fill");
		Assert.True(Engine.m_Quit);
		Engine.m_Quit = false;
	}

	[Fact]
	public void Banner_SendsNothingBeforeItsInit_ThenPositionShowHideAndRefreshReachThePlugin()
	{
		// The banner follows the same rule: before f_Init none of these calls reach the plug-in.
		Assert.DoesNotContain("android", Log(() => { Banner.f_Position(0, 1, 2); Banner.f_Show(); Banner.f_Hide(); Banner.f_Refresh(); }));

		// LeftTop casts to 0, and the plug-in gets the position type and both offsets before the
		// activity and the id.
		string log = Log(() => Banner.f_Init("id", (int)BannerPosition.PositionType.LeftTop, 1, 2));
		Assert.Contains("android com.ralvoro.admob.Banner.init(0, 1, 2, com.unity3d.player.UnityPlayer.currentActivity, id)\n", log);
		Assert.Contains("Inited-ok", log);
		// After init, each call passes through with its arguments unchanged.
		log = Log(() => { Banner.f_Position(5, 3, 4); Banner.f_Show(); Banner.f_Hide(); Banner.f_Refresh(); });
		Assert.Contains("android com.ralvoro.admob.Banner.position(5, 3, 4)", log);
		Assert.Contains("android com.ralvoro.admob.Banner.show()", log);
		Assert.Contains("android com.ralvoro.admob.Banner.hide()", log);
		Assert.Contains("android com.ralvoro.admob.Banner.refresh()", log);
	}

	[Fact]
	public void Analytics_EachHitPostsToCollect_WithTheDefaultFieldsAndItsOwn()
	{
		string[] posts = Log(() =>
		{
			// True opens the session and false closes it, giving sc=start and sc=end.
			GAB.f_Track_Session(true);
			GAB.f_Track_Session(false);
			GAB.f_Track_ScreenMain();
			GAB.f_Track_ScreenCur(GAB.AppScreens.Game);
			GAB.f_Track_Event(new GAB_Event(GAB_Event.Category.GameScena, GAB_Event.ActionGS.Fruits, "label", Time.time));
			GAB.f_Track_Timing(new GAB_Timing(GAB_Timing.Category.GameScena, "var", Time.time, "label"));
			GAB.f_Track_Purchase(new GAB_Purchase(new GAB_Transaction("t1", "shop", "1.99", "0", "0", "EUR"), new GAB_Item("t1", "full", "sku1", "app", "1.99", "1", "EUR")));
		}).Split('\n').Where(l => l.Contains(" POST ")).ToArray();

		// Seven calls give eight hits, because a purchase posts one transaction hit and one item
		// hit.
		Assert.Equal(8, posts.Length);
		// Every hit begins with the same fields in this order; the client id is rnd. followed by a
		// possibly negative number, and ul is the phone's language.
		Assert.All(posts, p => Assert.Matches(@" POST http://www.google-analytics.com/collect v=1&tid=UA-00000000-0&cid=rnd\.-?\d+&an=Tamagotchi&av=Tamagotchi_Google_1\.0\.2&sr=1280x720&vp=1280x720&ul=\w+&", p));
		Assert.EndsWith("&t=appview&cd=Tamagotchi.Default&sc=start", posts[0]);
		Assert.EndsWith("&t=appview&cd=Tamagotchi.Default&sc=end", posts[1]);
		Assert.EndsWith("&t=appview&cd=Tamagotchi.Default", posts[2]);
		Assert.EndsWith("&t=appview&cd=Tamagotchi.Game", posts[3]);
		// Contains rather than EndsWith is used, because ev and utt depend on Time.time and on the
		// previous hit.
		Assert.Contains("&t=event&ec=GameScena&ea=Fruits&el=label&ev=", posts[4]);
		Assert.Contains("&t=timing&utc=GameScena&utv=var&utt=", posts[5]);
		Assert.EndsWith("&t=transaction&ti=t1&ta=shop&tr=1.99&tt=0&ts=0&cu=EUR", posts[6]);
		Assert.EndsWith("&t=item&ti=t1&in=full&ic=sku1&iv=app&ip=1.99&iq=1&cu=EUR", posts[7]);
	}

	[Fact]
	public void EventValue_IsTheWholeSecondsSinceTheLast_AtLeastOne_AndTimingTheMilliseconds()
	{
		// Both last-hit times are static and shared, so they are set here to give known
		// differences.
		GAB_Event.m_timeInput = 10;
		GAB_Timing.m_timeInput = 10;
		string log = Log(() =>
		{
			GAB.f_Track_Event(new GAB_Event(GAB_Event.Category.GoTo, "first", "a", 13.75f));
			GAB.f_Track_Event(new GAB_Event(GAB_Event.Category.GoTo, "second", "b", 14));
			GAB.f_Track_Timing(new GAB_Timing(GAB_Timing.Category.BuyTest, "var", 12.5f, "l"));
		});
		// 13.75 − 10 = 3.75 is truncated to 3, and the newline shows that ev ends the hit.
		Assert.Contains("&ea=first&el=a&ev=3\n", log);
		// 14 − 13.75 = 0.25 would give 0, which is raised to 1; the first event moved the event
		// time to 13.75.
		Assert.Contains("&ea=second&el=b&ev=1\n", log);
		// Timing keeps its own last time: 12.5 − 10 = 2.5 s, sent as 2500 ms.
		Assert.Contains("&utt=2500&", log);
	}

	[Fact]
	public void DeviceId_MadeWhenThePhoneGivesNone_IsKeptAndReusedOnTheNextStart()
	{
		using Game game = new Game();
		// The phone gives an empty android_id, so the game makes an id beginning with rnd. and
		// saves it.
		string cid = Regex.Match(game.Run("wait 1"), @"&cid=([^&]+)&").Groups[1].Value;
		Assert.StartsWith("rnd.", cid);
		Assert.Equal(cid, game.Pref("ID_PLAYER_ANALITICKS"));

		using Game again = new Game(_phone: game.m_Phone);
		// A second process on the same phone directory reads the saved pref and sends the same
		// client id.
		Assert.Contains("&cid=" + cid + "&", again.Run("wait 1"));
	}
}
