/*
 * Tests the main menu's damage and earnings upgrades, the rocket trial and the tutorial by sending
 * clicks, waits and keys through Play and reading the tree. The keys act as shortcuts whose
 * effects show only in the assertions. After key F1, a 60-gold upgrade leaves 940, so F1 gave
 * 1000. Key M opens an input whose typed line, such as gold=-600 or goto=2, is sent with Return.
 * Saved results are checked after Play.Restart, so they must come from the save files.
 */
using Xunit;

public class UpgradeTests
{
	/// <summary>
	/// Both end in a slash so that a child path can be appended, e.g. Damage + "btn_buy/title".
	/// </summary>
	const string Damage = "MainUI/btn_addDamage/icon/", Earnings = "MainUI/btn_addEarnings/icon/";

	[Fact]
	public void DamageUpgradeSpendsGoldAndIsSaved()
	{
		Play.NewGame();
		Play.Run("key F1", "click MainUI/btn_addDamage", "wait 1");
		Play.Restart();
		string tree = Play.Run("tree");
		Assert.Contains("\"940\"", Play.At(tree, "MainUI/goldbar/gold"));
		// 69 is the level 2 price from the cost list below.
		Assert.Contains("\"69\"", Play.At(tree, Damage + "btn_buy/title"));
		Assert.Contains("\"+10\"", Play.At(tree, Damage + "text_damage"));
	}

	[Fact]
	public void DamageUpgradeAsksForAVideoWhenShortOrForcedAndTipsAtLevelOne()
	{
		Play.NewGame();
		string tree = Play.Run("click MainUI/btn_addDamage", "tree");
		Assert.Contains("\"金币不足!\"", Play.At(tree, "AutoCloseTipUI/text"));
		// With 0 gold the click shows the tip and leaves the buy button greyed at type 0.
		Assert.Contains("type=0 grayed", Play.At(tree, Damage + "btn_buy"));
		// Levels 1..4 cost 60+69+80+95; level 5 is a forced-video level.
		tree = Play.Run("key F1", "click MainUI/btn_addDamage", "click MainUI/btn_addDamage", "click MainUI/btn_addDamage",
			"click MainUI/btn_addDamage", "wait 1", "tree");
		// The four levels cost 304, leaving 696 of the 1000, and the button now asks for a video.
		Assert.Contains("type=1", Play.At(tree, Damage + "btn_buy"));
		// The forced-video click grants the next level. Then gold=-600 drops 696 to 96, below the
		// next price, so the button still asks for a video.
		tree = Play.Run("click MainUI/btn_addDamage", "wait 1", "key M", "type gold=-600", "key Return", "wait 1", "tree");
		Assert.Contains("\"+30\"", Play.At(tree, Damage + "text_damage"));
		Assert.Contains("type=1", Play.At(tree, Damage + "btn_buy"));
		tree = Play.Run("click MainUI/btn_addDamage", "wait 1", "tree");
		Assert.Contains("\"+35\"", Play.At(tree, Damage + "text_damage"));
		// The video upgrade to +35 spends nothing, so gold stays 96.
		Assert.Contains("\"96\"", Play.At(tree, "MainUI/goldbar/gold"));
	}

	[Fact]
	public void EarningsUpgradeSpendsGoldAndIsSaved()
	{
		Play.NewGame();
		Play.Run("key F1", "click MainUI/btn_addEarnings", "wait 1");
		Play.Restart();
		string tree = Play.Run("tree");
		// The first earnings level costs 50: 1000 - 50.
		Assert.Contains("\"950\"", Play.At(tree, "MainUI/goldbar/gold"));
		Assert.Contains("\"550_h\"", Play.At(tree, Earnings + "text_earnings"));
		Assert.Contains("\"53\"", Play.At(tree, Earnings + "btn_buy/title"));
	}

	[Fact]
	public void RocketIsTheNextBattlesGunAndAWinAddsSavedProgress()
	{
		Play.NewGame();
		Play.Run("key F2", "click MainUI/btn_try_gun", "wait 1");
		string tree = Play.Run("tree");
		// Selecting the rocket trial leaves its progress at 0/100.
		Assert.Contains("0/100", Play.At(tree, "MainUI/btn_try_gun/icon/progress"));
		tree = Play.Run("click MainUI/btn_start", "wait 2", "tree");
		// Six spaces is depth 3 in the tree. A bullet item at index 2 means at least three rounds,
		// as the rocket's capacity of 3 in DataGen gives.
		Assert.Contains("\n      2 Com_bullet_item", tree);
		Play.Run("key F9", "wait 2", "key F9", "wait 5", "click BattleWinUI/com/btn_next", "wait 2");
		Play.Restart();
		// One win adds 25, DataGen's addTryRocketValue, and the progress survives the restart.
		Assert.Contains("25/100", Play.At(Play.Run("tree"), "MainUI/btn_try_gun/icon/progress"));
	}

	[Fact]
	public void TutorialShowsTheRocketTheFreeUpgradeAndTheRedPacketSteps()
	{
		Play.NewGame();
		string tree = Play.Run("key F2", "key F2", "key F2", "key F2", "wait 1", "tree");
		// After four F2 presses the tutorial's Click step is shown with no mask.
		Assert.NotNull(Play.At(tree, "TutorialUI/Click"));
		Assert.Null(Play.At(tree, "TutorialUI/mask"));
		tree = Play.Run("click MainUI/btn_try_gun", "wait 1", "tree");
		Assert.Null(Play.At(tree, "TutorialUI"));
		// Level 2 won: level 3 on the main menu, with the new player's red packet.
		Play.Run("click MainUI/btn_start", "wait 2", "key M", "type goto=2", "key Return", "wait 2",
			"key F9", "wait 2", "key F9", "wait 2", "key F9", "wait 3", "click RedPacketUI/com/btn_close", "wait 3");
		tree = Play.Run("click BattleWinUI/com/btn_next", "wait 3", "tree");
		// Back on the main menu at level 3, the tutorial popup is up and the damage button is
		// absent from the tree.
		Assert.NotNull(Play.At(tree, "TutorialUI/Popup"));
		Assert.Null(Play.At(tree, "MainUI/btn_addDamage"));
		tree = Play.Run("click TutorialUI/btn_update", "wait 1", "tree");
		Assert.Contains("\"+10\"", Play.At(tree, Damage + "text_damage"));
		tree = Play.Run("click RedPacketUI/com/btn_open", "wait 2", "tree");
		Assert.NotNull(Play.At(tree, "TutorialUI/btn_hongbao"));
		tree = Play.Run("click TutorialUI/btn_hongbao", "wait 2", "tree");
		Assert.NotNull(Play.At(tree, "TutorialUI/btn_tixian"));
		tree = Play.Run("click TutorialUI/btn_tixian", "wait 2", "tree");
		Assert.NotNull(Play.At(tree, "GetMoneyMainUI"));
		Assert.NotNull(Play.At(tree, "TutorialUI/Click"));
	}
}
