/*
 * Tests the armoury, the daily sign-in and achievements by scripting taps and keys through
 * Play.Run and checking node text with Play.At. A and L are path prefixes for the armoury screen
 * and the sign-in list. Server sets up the sign-in state: it writes redpacket.json into the folder
 * named by GAME_SAVE_DIR and restarts the game so the next start reads it. The tests use it to set
 * the number of signed days and a past sign date. Several tests reach later game states through
 * key sequences (F9, or M with a goto= command) before they check anything.
 */
using System;
using System.IO;
using Xunit;

// Armoury, daily sign-in and achievements.
public class CollectionTests
{
	const string A = "ArmouryMainUI/com/";
	const string L = "SignInUI/com/sign_list/";

	// The money server's state (stubs/BXSDK/TeldanexRedPacketManager.cs) for the next start.
	static void Server(string json)
	{
		// GAME_SAVE_DIR must be set, since Path.Combine throws ArgumentNullException on a null
		// part. The restart is what makes the game read the new file.
		File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("GAME_SAVE_DIR"), "redpacket.json"), json);
		Play.Restart();
	}

	[Fact]
	public void ArmouryBrowsesTriesAGunUnlocksASkinByVideoAndEquips()
	{
		Play.NewGame();
		// btn_right moves the selection to list entry 1, so entry 0 loses its selected mark.
		string tree = Play.Run("click MainUI/btn_inArmoury", "wait 1", "click " + A + "btn_right", "tree");
		Assert.Contains("\"突击步枪\"", Play.At(tree, A + "name/name"));
		Assert.Contains("新武器已解锁0%", Play.At(tree, A + "Text_jindu"));
		Assert.NotNull(Play.At(tree, A + "gun_xz_list/1/selected"));
		Assert.Null(Play.At(tree, A + "gun_xz_list/0/selected"));
		// Two left steps from entry 1 pass entry 0 and wrap to entry 2.
		tree = Play.Run("click " + A + "btn_left", "click " + A + "btn_left", "tree");
		Assert.Contains("\"冲锋枪\"", Play.At(tree, A + "name/name"));
		Assert.NotNull(Play.At(tree, A + "gun_xz_list/2/selected"));
		tree = Play.Run("click " + A + "Btn_try", "wait 1", "click MainUI/btn_start", "wait 2", "tree");
		// The x12 count on the second bullet slot shows that the tried gun was carried into the
		// battle.
		Assert.Contains("\"x12\"", Play.At(tree, "BattleUI/Com_bullet_2/num"));
		// gun_color_list/3 picks a skin; after the video claim the armoury is closed, hence it is
		// opened again.
		Play.Run("click BattleUI/btn_back", "wait 2", "click MainUI/btn_inArmoury", "wait 1", "click " + A + "gun_color_list/3");
		tree = Play.Run("click " + A + "btn_get_vido", "wait 1", "click MainUI/btn_inArmoury", "wait 1", "tree");
		Assert.Contains("\"狙击枪·赤焰\"", Play.At(tree, A + "name/name"));
		Assert.NotNull(Play.At(tree, A + "btn_use"));
		tree = Play.Run("click " + A + "gun_color_list/0", "click " + A + "btn_change", "wait 1", "click MainUI/btn_inArmoury", "wait 1", "tree");
		Assert.Contains("\"狙击枪\"", Play.At(tree, A + "name/name"));
		Assert.NotNull(Play.At(tree, A + "btn_use"));
		Assert.NotNull(Play.At(Play.Run("click " + A + "btn_back", "wait 1", "tree"), "MainUI/btn_start"));
	}

	[Fact]
	public void AGunUnlockedByWinsIsClaimedByVideo()
	{
		Play.NewGame();
		// Two battles are ended with F9 presses. After the second, the red packet and new gun
		// screens are closed, so the gun unlocked by wins waits to be claimed.
		Play.Run("click MainUI/btn_start", "wait 2", "key F9", "wait 1", "key F9", "wait 3", "click BattleWinUI/com/btn_next", "wait 3",
			"click MainUI/btn_start", "wait 2", "key F9", "wait 1", "key F9", "wait 1", "key F9", "wait 3", "click RedPacketUI/com/btn_close",
			"wait 5", "click NewGunUI/com/btn_back", "wait 3");
		string tree = Play.Run("click MainUI/btn_inArmoury", "wait 1", "click " + A + "btn_right", "tree");
		Assert.NotNull(Play.At(tree, A + "btn_get_vido"));
		Assert.Null(Play.At(tree, A + "btn_use"));
		tree = Play.Run("click " + A + "btn_get_vido", "wait 1", "click MainUI/btn_inArmoury", "wait 1", "tree");
		Assert.Contains("\"突击步枪\"", Play.At(tree, A + "name/name"));
		Assert.NotNull(Play.At(tree, A + "btn_use"));
	}

	[Fact]
	public void AKillSkinStaysLockedUntilTheSuitsGunHasItsKills()
	{
		Play.NewGame();
		// A press and release at the centre with no drag is one shot, and it counts one kill
		// toward the skin's goal of 2.
		Play.Run("click MainUI/btn_start", "wait 2", "down 360 640", "wait 1", "up", "wait 2", "click BattleUI/btn_back", "wait 2");
		string tree = Play.Run("click MainUI/btn_inArmoury", "wait 1", "click " + A + "gun_color_list/1", "tree");
		Assert.Contains("\"1/2\"", Play.At(tree, A + "kill_bar/title"));
		Assert.Null(Play.At(tree, A + "have_des"));
		Assert.NotNull(Play.At(tree, A + "btn_Lock"));
		Assert.Null(Play.At(tree, A + "btn_unLock"));
		// The same single shot in a second battle brings the kills to 2/2, so btn_unLock can claim
		// the skin.
		Play.Run("click " + A + "btn_back", "wait 1", "click MainUI/btn_start", "wait 2", "down 360 640", "wait 1", "up", "wait 2", "click BattleUI/btn_back", "wait 2");
		tree = Play.Run("click MainUI/btn_inArmoury", "wait 1", "click " + A + "gun_color_list/1", "click " + A + "btn_unLock", "wait 1",
			"click MainUI/btn_inArmoury", "wait 1", "tree");
		Assert.Contains("\"狙击枪·迷彩\"", Play.At(tree, A + "name/name"));
		Assert.NotNull(Play.At(tree, A + "btn_use"));
	}

	[Fact]
	public void SignInClaimsTodaysGoldOnceAndTheRedDotGoes()
	{
		Play.NewGame();
		string tree = Play.Run("click MainUI/btn_sign", "wait 1", "tree");
		Assert.NotNull(Play.At(tree, "MainUI/btn_sign/hot"));
		Assert.Contains("\"100金币\"", Play.At(tree, L + "0/titile"));
		Assert.NotNull(Play.At(tree, L + "0/img_cur_data"));
		Assert.Contains("\"提现\"", Play.At(tree, "SignInUI/com/sign_seven/titile"));
		tree = Play.Run("click SignInUI/com/btn_sign", "wait 2", "tree");
		Assert.Null(Play.At(tree, "SignInUI"));
		// A new game starts from no gold, so the day-one claim shows exactly 100.
		Assert.Contains("\"100\"", Play.At(tree, "MainUI/goldbar/gold"));
		Assert.Null(Play.At(tree, "MainUI/btn_sign/hot"));
		tree = Play.Run("click MainUI/btn_sign", "wait 1", "tree");
		Assert.NotNull(Play.At(tree, L + "0/img_get"));
		Assert.NotNull(Play.At(tree, "SignInUI/com/btn_signed"));
		Assert.Null(Play.At(tree, "SignInUI/com/btn_sign"));
	}

	[Fact]
	public void EachDayGivesItsRewardAndANewDayOpensTheSignInByItself()
	{
		Play.NewGame();
		// One signed day and a past sign date let today be signed again; this day's reward is
		// cash, shown in 元.
		Server("{\"signDays\":1,\"signDate\":\"2000-01-01\"}");
		string tree = Play.Run("click MainUI/btn_sign", "wait 1", "click SignInUI/com/btn_sign", "wait 1", "tree");
		Assert.Contains("元\"", Play.At(tree, "RedPacketDetailsUI/com/money"));
		Server("{\"signDays\":3,\"signDate\":\"2000-01-01\"}");
		tree = Play.Run("click MainUI/btn_sign", "wait 1", "click SignInUI/com/btn_sign", "wait 1", "tree");
		Assert.Contains("\"突击步枪\"", Play.At(tree, "NewGunUI/com/name"));
		// The daily open starts once the level-3 upgrade step is done; today is signed, so it comes the next day.
		Play.Run("click NewGunUI/com/btn_change", "click MainUI/btn_start", "wait 2", "key M", "type goto=2", "key Return", "wait 2",
			"key F9", "wait 1", "key F9", "wait 1", "key F9", "wait 3", "click RedPacketUI/com/btn_close", "wait 3",
			"click BattleWinUI/com/btn_next", "wait 3", "click TutorialUI/btn_update", "wait 1");
		// A past autoShowDate lets the sign-in open by itself on start, without a tap.
		Server("{\"signDays\":6,\"signDate\":\"2000-01-01\",\"autoShowDate\":\"2000-01-01\"}");
		tree = Play.Run("tree");
		Assert.NotNull(Play.At(tree, "SignInUI/com/btn_sign"));
		tree = Play.Run("click SignInUI/com/btn_sign", "wait 1", "tree");
		// The claim after six signed days opens the withdrawal page.
		Assert.NotNull(Play.At(tree, "GetMoneyMainUI"));
	}

	[Fact]
	public void SignInTipsWhenTheServiceHasNoListOrTheWeekIsOver()
	{
		// Environment variables are process-wide, so GAME_OFFLINE is set only around the new game
		// and the first tap. The finally block clears it even if a step throws.
		Environment.SetEnvironmentVariable("GAME_OFFLINE", "1");
		string tree;
		try
		{
			Play.NewGame();
			tree = Play.Run("click MainUI/btn_sign", "tree");
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_OFFLINE", null);
		}
		Assert.Contains("\"网络出错，请重新登录再试试！\"", Play.At(tree, "AutoCloseTipUI/text"));
		// With seven signed days the week is over, and the tip says the event has ended.
		Server("{\"signDays\":7,\"signDate\":\"2000-01-01\"}");
		tree = Play.Run("click MainUI/btn_sign", "tree");
		Assert.Contains("\"签到活动已经结束！\"", Play.At(tree, "AutoCloseTipUI/text"));
	}

	[Fact]
	public void AchievementsShowPlayAndAClaimGivesItsGoldWhileTheRedDotFollows()
	{
		Play.NewGame();
		// One shot aimed 50 px up, then two F9 presses end level 1, so the achievements have
		// progress to show.
		Play.Run("click MainUI/btn_start", "wait 2", "down 360 640", "wait 1", "drag 0 50", "wait 0.5", "up", "wait 2",
			"key F9", "wait 1", "key F9", "wait 3", "click BattleWinUI/com/btn_next", "wait 3");
		string tree = Play.Run("click MainUI/btn_inAchievement", "wait 1", "tree");
		Assert.NotNull(Play.At(tree, "MainUI/btn_inAchievement/hot"));
		Assert.Contains("\"通过1个关卡\"", Play.At(tree, "AchievementUI/list/0/title"));
		Assert.Contains("\"1/5\"", Play.At(tree, "AchievementUI/list/1/text_progress"));
		Assert.Contains("\"1/3\"", Play.At(tree, "AchievementUI/list/2/text_progress"));
		Assert.Contains("\"100/500\"", Play.At(tree, "AchievementUI/list/8/text_progress"));
		// Entry 1 is only at 1/5, so its claim button is marked untouchable.
		Assert.Contains("untouchable", Play.At(tree, "AchievementUI/list/1/btn_get"));
		tree = Play.Run("click AchievementUI/list/0/btn_get", "wait 1", "tree");
		// Claiming the first entry replaces it with the next tier, five levels.
		Assert.Contains("\"通过5个关卡\"", tree);
		tree = Play.Run("click AchievementUI/btn_back", "wait 1", "tree");
		Assert.Contains("\"200\"", Play.At(tree, "MainUI/goldbar/gold"));
		Assert.Null(Play.At(tree, "MainUI/btn_inAchievement/hot"));
		Assert.NotNull(Play.At(Play.Run("key F1", "tree"), "MainUI/btn_inAchievement/hot"));
	}
}
