/*
 * Tests the main menu's music toggle, the daily activity popup, the GM console and the back key by
 * scripting inputs with Play.Run and reading the tree. Play.Restart between steps shows what the
 * save keeps across starts. One test edits PlayerPrefs.json in GAME_SAVE_DIR so the saved day
 * looks past. The back-key test captures console output in a StringWriter and restores Console.Out
 * in a finally block.
 */
using System;
using System.IO;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MusicButtonTogglesMusicAndSoundsAndIsKept()
	{
		Play.NewGame();
		// Tapping ActivityInfoUI/com first dismisses the daily popup.
		string off = Play.Run("click ActivityInfoUI/com", "click MainUI/btn_music", "tree");
		Assert.Contains("music home_bgm off", off);
		// With music off, the button's own click sound is missing too, so the toggle also mutes
		// sounds.
		Assert.DoesNotContain("sound sound_ui_click", off);
		string on = Play.Run("click MainUI/btn_music", "tree");
		Assert.Contains("music home_bgm on", on);
		Assert.Contains("sound sound_ui_click", on);
		Play.Run("click MainUI/btn_music");
		// The third toggle leaves music off, and after the restart both the home and the battle
		// music stay off.
		Play.Restart();
		Assert.Contains("music home_bgm off", Play.Run("tree"));
		Assert.Contains("music battle_bgm off", Play.Run("click MainUI/btn_start", "wait 1", "tree"));
	}

	[Fact]
	public void ActivityPopupShowsOnceADayAndItsTapRunsTheTutorialCheck()
	{
		Play.NewGame();
		Assert.NotNull(Play.At(Play.Run("tree"), "ActivityInfoUI"));
		// Level 3 (saved by the gold's achievement count) has the free damage upgrade hint.
		Play.Run("click ActivityInfoUI/com", "click MainUI/btn_start", "key M", "type goto=3", "key Return", "key F1", "quit");
		Play.Restart();
		Assert.Null(Play.At(Play.Run("tree"), "ActivityInfoUI"));
		Play.Run("quit");
		// The next day: the saved last day moves back.
		string prefs = Path.Combine(Environment.GetEnvironmentVariable("GAME_SAVE_DIR"), "PlayerPrefs.json");
		// Every occurrence of today's date in yyyy-MM-dd form becomes 2000-01-01, so the last
		// shown day looks past.
		File.WriteAllText(prefs, File.ReadAllText(prefs).Replace(DateTime.Today.ToString("yyyy-MM-dd"), "2000-01-01"));
		Play.Restart();
		string tree = Play.Run("tree");
		Assert.NotNull(Play.At(tree, "ActivityInfoUI"));
		Assert.Null(Play.At(tree, "TutorialUI"));
		tree = Play.Run("click ActivityInfoUI/com", "tree");
		Assert.Null(Play.At(tree, "ActivityInfoUI"));
		Assert.NotNull(Play.At(tree, "TutorialUI/btn_update"));
	}

	[Fact]
	public void GmConsoleStaysOpenAndRunsItsCommandsAndDebugKeysWork()
	{
		Play.NewGame();
		string tree = Play.Run("click ActivityInfoUI/com", "key M", "wait 1", "tree");
		Assert.NotNull(Play.At(tree, "GMUI/input"));
		tree = Play.Run("type gold=500", "key Return", "key F1", "wait 1", "tree");
		Assert.Null(Play.At(tree, "GMUI"));
		Assert.Contains("\"1500\"", Play.At(tree, "MainUI/goldbar/gold"));
		Assert.Contains("\"100\"", Play.At(Play.Run("key O", "tree"), "OfflineUI/com/awardGold/gold_hd"));
		tree = Play.Run("click OfflineUI/com/btn_close", "click MainUI/btn_start", "key M", "type goto=3", "key Return", "wait 1", "tree");
		Assert.Contains("\"3\"", Play.At(tree, "BattleUI/Com_guanka/level_num_1"));
	}

	[Fact]
	public void BackKeyOnTheMainMenuExitsThroughTheSdkAndLogsTheExit()
	{
		Play.NewGame();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Assert.Contains("the game has ended", Play.Run("click ActivityInfoUI/com", "key Escape", "tree"));
		}
		finally
		{
			// Restoring here keeps a failed assertion from sending later output to the
			// StringWriter.
			Console.SetOut(console);
		}
		Assert.Contains("[BXStatistics] on_pause_interface Main", log.ToString());
	}
}
