/*
 * Starts the game as separate processes through Game and checks the menu from the log, the screen
 * dump and the PlayerPrefs file. Each test gets its own phone directory unless it reuses one to
 * model a second start, so these tests share no engine state and need no collection. The phone's
 * language comes from LANG. Prefs given up front model earlier runs: RateUs counts starts, and a
 * RateButton of 666 marks the game as rated.
 */
using System.IO;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Start_TakesThePhonesLanguage_CountsTheStart_AndStartsTheGoogleParts()
	{
		using Game game = new Game("fr_FR.UTF-8");
		// One second covers the start-up work: language, counters, plug-in inits and the first
		// analytics hits.
		string log = game.Run("wait 1");
		Assert.EndsWith("sprite FRA", game.Screen("flag"));
		Assert.Equal("1", game.Pref("RateUs"));
		// A first start sets admob to 1; a prefs file with admob 0 turns ads off, as the last test
		// shows.
		Assert.Equal("1", game.Pref("admob"));
		Assert.Contains("&an=babyshopingfree&", log);
		Assert.Contains("&sc=start", log);
		Assert.Contains("&t=appview&cd=babyshopingfree.Default", log);
		Assert.Contains("android com.ralvoro.google.billing.Billing.init(", log);
		Assert.Contains("android com.ralvoro.google.services.Services.init(", log);
		Assert.Contains("android com.ralvoro.admob.Interstitial.init(", log);
		// The banner is inited with position type 4 and no offsets.
		Assert.Contains("android com.ralvoro.admob.Banner.init(4, 0, 0, ", log);
		// Only the interstitial and banner inits have queued answers, so exactly two Inited-ok
		// lines appear; the billing and services inits get none.
		Assert.Equal(2, log.Split("Inited-ok").Length - 1);
		// Sounds are read from the chosen language's folder.
		Assert.Contains("play FRA/main/00_GazelSay", game.Run("tap play\nwait 3"));

		using Game again = new Game("fr_FR.UTF-8", game.m_Phone);
		again.Run("wait 1");
		// Reusing the phone directory makes this the second start, so the counter becomes 2.
		Assert.Equal("2", again.Pref("RateUs"));
	}

	[Theory]
	[InlineData("ru_RU.UTF-8", "RUS")]
	[InlineData("de_DE.UTF-8", "ENG")]
	public void Start_MapsThePhonesLanguage(string _lang, string _flag)
	{
		using Game game = new Game(_lang);
		game.Run("wait 1");
		// German has no flag of its own and maps to ENG.
		Assert.EndsWith("sprite " + _flag, game.Screen("flag"));
	}

	[Fact]
	public void ChoosingALanguage_ShowsItsFlag_ReloadsItsSounds_AndKeepsItAfterTheShop()
	{
		using Game game = new Game();
		game.Run("tap flag\nwait 1");
		// Tapping the flag moves the panel in to x = −7; choosing a language moves it back to −12.
		Assert.StartsWith("  FlagPanel (-7.0,", game.Screen("FlagPanel"));
		game.Run("tap FRA\nwait 1");
		Assert.EndsWith("sprite FRA", game.Screen("flag"));
		Assert.StartsWith("  FlagPanel (-12.0,", game.Screen("FlagPanel"));

		// Tapping play and waiting 16 s reaches the shop, as the intro test shows, so menuButton
		// is tapped there; scene 1 is the menu.
		string log = game.Run("tap play\nwait 16\ntap menuButton\nwait 1");
		Assert.Contains("play FRA/main/00_GazelSay", log);
		Assert.Contains("scene 1 loaded", log);
		Assert.EndsWith("sprite FRA", game.Screen("flag"));
	}

	[Fact]
	public void Buttons_RateSiteMoneyMenuAndPlay_DoTheirJobs()
	{
		using Game game = new Game();
		game.Run("wait 1");
		string log = game.Run("tap rate");
		// The rate button stores 666, and with that value back on a later start quits instead of
		// asking for a rating.
		Assert.Equal("666", game.Pref("RateButton"));
		// The store page is logged both as an analytics event and as the link that is opened.
		Assert.Contains("&t=event&ec=GoTo&ea=AssessGoogle&el=market://details?id=com.talvelin.babyshopingfree&", log);
		Assert.Contains("open market://details?id=com.talvelin.babyshopingfree", log);

		log = game.Run("tap site");
		Assert.Contains("&t=event&ec=GoTo&ea=AssessSite&el=http://www.example.com", log);
		Assert.Contains("open http://www.example.com", log);
		Assert.Contains("open market://details?id=com.example.fullversion", game.Run("tap money"));
		// One tap on the menu button plays the click sound twice.
		Assert.Equal(2, game.Run("tap menu").Split("play other/0_button").Length - 1);
		Assert.DoesNotContain("play", game.Run("tap sound"));

		log = game.Run("tap play\nwait 1");
		Assert.Contains("play other/1_play", log);
		Assert.Contains("scene 2 loaded", log);
	}

	[Fact]
	public void BackOnTheFirstStart_AndThePhonesBackKey_Quit()
	{
		using Game game = new Game();
		// On the first start, back posts the session end and quits.
		string log = game.Run("wait 1\ntap back");
		Assert.Contains("&sc=end", log);
		Assert.True(game.Quit);

		using Game again = new Game(_phone: game.m_Phone);
		// On this second start the Escape key still quits, where the back button would show the
		// rate dialog.
		again.Run("wait 1\nkey Escape");
		Assert.True(again.Quit);
	}

	[Theory]
	[InlineData("RateUs\t1", false)]
	[InlineData("RateUs\t1\nRateButton\t666", true)]
	public void BackOnTheSecondStart_ShowsTheRateDialog_UnlessRated(string _prefs, bool _quits)
	{
		using Game game = new Game("ru_RU.UTF-8", _prefs: _prefs);
		// A RateUs pref of 1 makes this the second start, and two seconds let the dialog appear.
		string log = game.Run("wait 1\ntap back\nwait 2");
		Assert.Equal(_quits, game.Quit);
		if (!_quits)
		{
			Assert.Contains("play rateRUS", log);
			Assert.EndsWith("text \"Тебе Понравилась игра?!\"", game.Screen("Label0"));
			Assert.EndsWith("text \"Оцени её!!!\"", game.Screen("Label1"));
			// The dialog sits at the centre of the screen.
			Assert.StartsWith("  RateUs (0.0, 0.0,", game.Screen("RateUs"));
			// The fog behind the dialog must not stay fully transparent.
			Assert.DoesNotContain("alpha 0.00", game.Screen("Fog"));
		}
	}

	[Fact]
	public void RateDialog_OkOpensTheStore_ExitShowsTheAdThenQuits_AndItsBlockerHoldsTheMenu()
	{
		using Game game = new Game(_prefs: "RateUs\t1");
		game.Run("wait 1\ntap back\nwait 2");
		// While the dialog is up, its blocker stops the play button from leaving the menu.
		Assert.DoesNotContain("scene 2 loaded", game.Run("tap play\nwait 1"));
		Assert.Contains("open market://details?id=com.talvelin.babyshopingfree", game.Run("tap ok"));

		string log = game.Run("tap exit\nwait 1");
		Assert.Contains("&sc=end", log);
		// Exit loads and shows an ad first, and the quit comes only after the ad has opened.
		Assert.True(log.IndexOf("android com.ralvoro.admob.Interstitial.loadAndShow()") < log.IndexOf("Opened-ok"));
		Assert.True(log.IndexOf("Opened-ok") < log.IndexOf(" quit"));
	}

	[Fact]
	public void RateDialog_ExitWithoutAds_QuitsAtOnce()
	{
		using Game game = new Game(_prefs: "RateUs\t1\nadmob\t0");
		// With admob 0 in the prefs, exit quits without any interstitial call.
		string log = game.Run("wait 1\ntap back\nwait 2\ntap exit\nwait 1");
		Assert.True(game.Quit);
		Assert.DoesNotContain("Interstitial", log);
	}
}
