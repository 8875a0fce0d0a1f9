/*
 * Plays the shop scenes in separate game processes and checks the order of the log lines, the
 * screen dump and the prices. InOrder and Place read the log and the show lines, while ToWarehouse
 * and Price on Game do the steps that several tests share. One test drives the fade component
 * inside this process on the shared engine, which is why the class is in the Engine collection
 * with the other tests that call Engine.f_Frame. Waits are in seconds of game time, which the host
 * turns into frames.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ShopTests
{
	static void InOrder(string _log, params string[] _parts)
	{
		// Each search starts where the previous part was found, not after it, so a part equal to
		// the one before matches the same spot.
		int at = 0;
		foreach (string part in _parts)
		{
			at = _log.IndexOf(part, at);
			// A failed search stops the test here, so a −1 start is never passed to IndexOf.
			Assert.True(at >= 0, part + " missing or out of order");
		}
	}

	static string Place(string _screenLine)
	{
		// The match is greedy, spanning from the first ( to the last ), so it suits only names
		// without parentheses; every caller here uses such names.
		return Regex.Match(_screenLine, @"\(.*\)").Value;
	}

	[Fact]
	public void Intro_TheGoatSpeaks_TheScreenFades_SusiPeppaAndSusiSpeak_ThenTheShopLoads()
	{
		using Game game = new Game();
		string log = game.Run("tap play\nwait 6");
		// Six seconds in, the first speaker has gone and the next one is on screen.
		Assert.Null(game.Screen("Goat"));
		Assert.NotNull(game.Screen("Susi"));
		// Ten more seconds reach scene 3, the shop.
		log += game.Run("wait 10");
		InOrder(log, "scene 2 loaded", "Goat Speak=True", "play ENG/main/00_GazelSay", "Susi Speak=True", "play ENG/main/01_SusiSay1_0",
			"Peppa Speak=True", "play ENG/main/02_PeppaSay1_0", "Susi Speak=True", "play ENG/main/03_SysiSay1_1", "scene 3 loaded");
	}

	[Theory]
	[InlineData("en_US.UTF-8", "ENG")]
	[InlineData("ru_RU.UTF-8", "RUS")]
	public void Order_TheCustomerAsks_PeppaTurnsToSusi_SusiAnswers_ThenTheWarehouse(string _lang, string _dir)
	{
		using Game game = new Game(_lang);
		// ToWarehouse plays from the menu and takes the wanted goods from the last index logged.
		string want = game.ToWarehouse();
		string log = string.Join("\n", game.ml_Log);
		// The customer is the first character logged as coming in.
		string customer = Regex.Match(log, @"(\w+) comein=True").Groups[1].Value;
		InOrder(log, "scene 3 loaded", customer + " comein=True", $"play {_dir}/voise/{customer}/0_iCan", $"play {_dir}/goods/char/{customer}/",
			"Peppa saySusi=True", $"play {_dir}/main/04_PeppaWeareHave", $"play {_dir}/goods/peppaGoods/");
		// Only the English run plays the article clip.
		Assert.Equal(_dir == "ENG", log.Contains($"play ENG/art/{customer}/0_article"));
		// The answer is either a yes or a no with an offer of something else.
		Assert.Matches($"play {_dir}/main/(06_SusiYep|05_SusiNoButhave)", log);
		Assert.NotNull(game.Screen(want + "(Clone)"));
		Assert.NotNull(game.Screen("Warehouse"));
	}

	[Fact]
	public void Picking_TheWrongGoodsMakesSusiSad_TheRightOneGoesToTheTillWithItsPrice()
	{
		using Game game = new Game();
		string want = game.ToWarehouse();
		// Any goods other than the wanted one will do; the first such clone in the dump is taken.
		string wrong = Regex.Matches(game.Run("show"), @"(\w+)\(Clone\)").Select(m => m.Groups[1].Value).First(g => g != want);
		string log = game.Run($"tap {wrong}(Clone)\nwait 1");
		Assert.Contains("Susi pechal=True", log);
		// The sad sound is susiNo or susiNo1, and no move starts.
		Assert.Matches(@"play susiNo1?\n", log);
		Assert.DoesNotContain("move=True", log);
		// Tapping the character afterwards does not make it sad again.
		Assert.DoesNotContain("pechal=True", game.Run("tap Susi\nwait 1"));

		// The right goods are carried to the till and priced; 25 s covers the whole chain.
		log = game.Run($"tap {want}(Clone)\nwait 25");
		InOrder(log, "Susi move=True", "Susi brosok=True", "play other/2_throw", "Goods PutGoods=True", "/1_HowMauch",
			"play ENG/main/07_PeppaPay", "play ENG/coins/", "play ENG/main/08_PeppaCoins", "play other/7_till");
		// The price is two digits shown as separate texts, price1 the tens and price0 the units,
		// so 1 and 2 give 12.
		int price = game.Price();
		Assert.InRange(price, 2, 20);
		// The coins clip names the price with two digits, for example 07.
		Assert.Contains($"play ENG/coins/{price:00}", log);
		// The till ends up at the place of its open mark.
		Assert.Equal(Place(game.Screen("TillOpen")), Place(game.Screen("Till")));
	}

	[Fact]
	public void StartFade_FadesInEvenWithNoBlockerToRelease()
	{
		// This runs in this process with only a sprite set up, so the fade has no blocker to
		// release.
		C_Zatemnenie dark = new GameObject("Dark").AddComponent<C_Zatemnenie>();
		dark.msr_spriterend = dark.gameObject.AddComponent<SpriteRenderer>();
		dark.msr_spriterend.color = new Color(0, 0, 0, 1);
		dark.alfa = 1;
		dark.f_StarScene(0);
		// Forty frames must take the alpha below zero, so the fade is not clamped at zero.
		for (int i = 0; i < 40; i++)
		{
			Engine.f_Frame();
		}
		Assert.True(dark.msr_spriterend.color.a < 0);
	}

	[Fact]
	public void Paying_OverpaidAndMisplacedCoinsLeaveTheTotal_TheExactPriceEndsTheRound_AndAnotherCustomerComes()
	{
		using Game game = new Game();
		// Sixty seconds in the menu, plus the later waits, put the end of the round past the 90
		// seconds that the last test shows the ad needs.
		game.Run("wait 60");
		string want = game.ToWarehouse();
		game.Run($"tap {want}(Clone)\nwait 25");
		int left = game.Price();
		// Paying fives while more than 5 is left leaves 1 to 5; a price of 13 pays 5 and 5 and
		// leaves 3.
		for (; left > 5; left -= 5)
		{
			Assert.Contains("play ENG/coins/", game.Run("drag coin5 TillMoney\nwait 1.5"));
		}
		// A remaining 5 is cut to 2 with a three, so from here 1 to 4 is left.
		if (left == 5)
		{
			game.Run("drag coin3 TillMoney\nwait 1.5");
			left -= 3;
		}
		string till = game.Screen("till1") + game.Screen("till0");
		// Overpay with a coin larger than what is left (a 3 for 1 or 2, a 5 for 3 or 4), then drop
		// a one away from the till.
		Assert.Contains("play coinsError", game.Run($"drag coin{(left < 3 ? 3 : 5)} TillMoney\nwait 1.5\ndrag coin1 menuButton\nwait 1"));
		// Neither the overpayment nor the misplaced coin changes the till total.
		Assert.Equal(till, game.Screen("till1") + game.Screen("till0"));
		// The misplaced coin goes back to its place.
		Assert.Equal(Place(game.Screen("coinPlace1")), Place(game.Screen("coin1")));

		string log = "";
		// Threes and then ones pay the exact amount; 4 left is one 3 and one 1.
		for (; left >= 3; left -= 3)
		{
			log += game.Run("drag coin3 TillMoney\nwait 1.5");
		}
		for (; left > 0; left--)
		{
			log += game.Run("drag coin1 TillMoney\nwait 1.5");
		}
		string customer = Regex.Match(string.Join("\n", game.ml_Log), @"(\w+) comein=True").Groups[1].Value;
		// After 3.5 s the customer holds the goods that were sold.
		log += game.Run("wait 3.5");
		Assert.EndsWith("sprite " + want, game.Screen(customer + "Goods"));
		log += game.Run("wait 8");
		// The paid round ends with thanks, an interstitial, a reloaded shop scene and a new
		// customer coming in.
		InOrder(log, "_PeppaThanks", customer + " bye=True", $"play ENG/voise/{customer}/2_ThanksPeppa", "Peppa say=True", "play ENG/main/11_peppaNext",
			"android com.ralvoro.admob.Interstitial.show()", "scene 3 loaded", " comein=True");
		// The customer who just left does not come in again.
		Assert.DoesNotContain(customer + " comein=True", log);
	}

	[Fact]
	public void MenuButton_GoesBackToTheMenu_WithNoAdBefore90Seconds()
	{
		using Game game = new Game();
		// Leaving the shop after 16 s shows no interstitial.
		string log = game.Run("tap play\nwait 16\ntap menuButton\nwait 1");
		InOrder(log, "scene 3 loaded", "scene 1 loaded");
		Assert.DoesNotContain("Interstitial.show()", log);
	}
}
