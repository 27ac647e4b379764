/*
 * Drives the game through Play to test the offline gold award and the money screen. It fakes time
 * away and account state by editing save files between a quit and a restart. ComeBackAfter and
 * MoneyScreen both rewrite files in the GAME_SAVE_DIR folder that Play.NewGame sets, so they must
 * run after NewGame. Only the Play.Restart that follows each edit makes the game read the edited
 * files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class OfflineMoneyTests
{
	static string Save(string file)
	{
		// Reads GAME_SAVE_DIR on each call, so it points into whichever fresh folder the latest
		// Play.NewGame created.
		return Path.Combine(Environment.GetEnvironmentVariable("GAME_SAVE_DIR"), file);
	}

	// Quits, then moves the saved pause time back: the game started again "seconds" later.
	static string ComeBackAfter(int seconds)
	{
		Play.Run("quit");
		string prefs = Save("PlayerPrefs.json");
		File.WriteAllText(prefs, Regex.Replace(File.ReadAllText(prefs), @"(saveTime\\u0022:)(\d+)",
			m => m.Groups[1].Value + (long.Parse(m.Groups[2].Value) - seconds * 1000L)));
		Play.Restart();
		return Play.Run("tree");
	}

	[Fact]
	public void OfflineAwardIsTheMaximumAfterLongAwayAndDoubleDoublesIt()
	{
		Play.NewGame();
		// Three hours away is 10800 seconds, long enough to reach the award's top of 1000 gold.
		string tree = ComeBackAfter(3 * 3600);
		Assert.Contains("\"1000\"", Play.At(tree, "OfflineUI/com/awardGold/gold_hd"));
		// Doubling and then closing pays 2000 into a new player's 0 gold.
		Play.Run("click OfflineUI/com/btn_double", "wait 3", "click OfflineUI/com/btn_close", "wait 2");
		tree = Play.Run("tree");
		Assert.Null(Play.At(tree, "OfflineUI"));
		Assert.Contains("\"2000\"", Play.At(tree, "MainUI/goldbar/gold"));
	}

	[Fact]
	public void OfflineAwardNeedsTheMinimumTimeIsProportionalAndPaidOnce()
	{
		Play.NewGame();
		// 100 seconds away is below the minimum, so no popup opens.
		Assert.Null(Play.At(ComeBackAfter(100), "OfflineUI"));
		// 720 seconds away gives 100 gold.
		string tree = ComeBackAfter(720);
		Assert.Contains("\"100\"", Play.At(tree, "OfflineUI/com/awardGold/gold_hd"));
		Play.Run("wait 3", "click OfflineUI/com/btn_close", "wait 2");
		// Restarting without moving the time back must show no popup and keep the gold at 100, so
		// the award is paid only once.
		Play.Restart();
		tree = Play.Run("tree");
		Assert.Null(Play.At(tree, "OfflineUI"));
		Assert.Contains("\"100\"", Play.At(tree, "MainUI/goldbar/gold"));
	}

	// The service's user (12.34 yuan, todayOpened of today's 5 red packets, 3 clock-in days) and the player's level.
	static string MoneyScreen(int level, int todayOpened)
	{
		Play.NewGame();
		string today = DateTime.Today.ToString("yyyy-MM-dd");
		// amount 1234 is kept in hundredths and shown as 12.34元; dktodaynum carries the opened
		// count and dkdays the 3 clock-in days.
		File.WriteAllText(Save("redpacket.json"), "{\"user\":{\"amount\":1234,\"clockin\":{\"dktodaynum\":" + todayOpened
			+ ",\"dkdays\":3}},\"clockDate\":\"" + today + "\",\"autoShowDate\":\"" + today + "\"}");
		string prefs = Save("PlayerPrefs.json");
		// ${1} rather than $1 keeps the group number apart from the level digits appended after
		// it: "$1" + 3 would read as group 13.
		File.WriteAllText(prefs, Regex.Replace(File.ReadAllText(prefs), @"(\\u0022level\\u0022:)\d+", "${1}" + level));
		Play.Restart();
		// The withdraw button opens the money interface, which DataGen builds from windows 3 and 4
		// (GetMoneyMainUI and ClockInTaskUI), so one tree holds both.
		Play.Run("click MainUI/btn_tixian", "wait 2");
		return Play.Run("tree");
	}

	[Fact]
	public void MoneyScreenShowsBalanceWithdrawOptionsAndClockInAndBackReturns()
	{
		string tree = MoneyScreen(3, 2);
		Assert.Contains("\"12.34元\"", Play.At(tree, "GetMoneyMainUI/com/money"));
		Assert.Contains("\"0.30\"", Play.At(tree, "GetMoneyMainUI/com/list/hongbaolist_item/se"));
		Assert.Contains("se [GTextField] \"50\"", tree);
		// 2 of 5 packets opened shows as progress 40/100.
		Assert.Contains("40/100", Play.At(tree, "ClockInTaskUI/com/daka/progress"));
		Assert.Contains("\"2/5\"", Play.At(tree, "ClockInTaskUI/com/daka/Text_day"));
		Assert.Contains("\"3天\"", Play.At(tree, "ClockInTaskUI/com/daka/Text_jindu"));
		Play.Run("click GetMoneyMainUI/com/btn_back", "wait 2");
		tree = Play.Run("tree");
		Assert.Null(Play.At(tree, "GetMoneyMainUI"));
		Assert.NotNull(Play.At(tree, "MainUI/btn_tixian"));
		// A device whose culture writes a decimal comma.
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Cloning the invariant culture gives a writable copy whose separator can change. The
		// finally restores the culture even when the run throws, so later tests keep their own
		// culture.
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		CultureInfo.CurrentCulture = comma;
		try
		{
			tree = Play.Run("click MainUI/btn_tixian", "wait 2", "tree");
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
		// The screen reopened under the comma culture formats the same 1234 as 12,34.
		Assert.Contains("\"12,34元\"", Play.At(tree, "GetMoneyMainUI/com/money"));
	}

	[Fact]
	public void ClockInIsHiddenUpToLevel2AndCappedWhenDone()
	{
		// At level 2 the clock-in panel is absent.
		Assert.Null(Play.At(MoneyScreen(2, 2), "ClockInTaskUI/com"));
		// 7 opened of 5 is capped at 5/5, and finishTip shows in place of the dakajindu progress.
		string tree = MoneyScreen(3, 7);
		Assert.Contains("\"5/5\"", Play.At(tree, "ClockInTaskUI/com/daka/Text_day"));
		Assert.NotNull(Play.At(tree, "ClockInTaskUI/com/finishTip"));
		Assert.Null(Play.At(tree, "ClockInTaskUI/com/dakajindu"));
	}
}
