/*
 * Tests battle play by feeding script commands to Play.Run (touch down, drag, release, waits,
 * clicks) and reading the UI tree it returns through Play.At, which gives a node's line or null
 * when the node is absent. The helpers build on one another. Battle starts a new game and enters
 * level 1. LevelOne clears that level, and ToLevelTwoPageTwo goes on into level 2 and clears its
 * first page. Each test therefore starts from a known point in the game. Checks compare quoted
 * values in the tree, such as the enemy count, gold and money.
 */
using System.Globalization;
using Xunit;

public class BattleTests
{
	// The scope starts at (0, 1.2, -10) looking along +z; 68 px of drag move it 1 unit across, 102 px 1 unit up
	// (51 up: head height). Returns the tree after the wait.
	static string Shoot(int dx, int dy, double wait)
	{
		// The touch goes down at the screen centre (360, 640) and the release follows the aiming
		// drag. The wait is written with the invariant culture so a value like 0.5 reaches the
		// script with a "." on any locale.
		return Play.Run("down 360 640", "wait 0.5", "drag " + dx + " " + dy, "wait 0.2", "up", "wait " + wait.ToString(CultureInfo.InvariantCulture), "tree");
	}

	/// <summary>
	/// Tests match the counter's quoted number, for example "\"1\"".
	/// </summary>
	static string Enemies(string tree)
	{
		return Play.At(tree, "BattleUI/enemyCount/text_enemy_num");
	}

	static void Battle()
	{
		Play.NewGame();
		Play.Run("click ActivityInfoUI/com/Btn_home", "click MainUI/btn_start", "wait 1");
	}

	// Level 1 page 1's two enemies, then the barrel between page 2's enemies; returns the tree after the blast.
	static string LevelOne()
	{
		Battle();
		Shoot(0, 0, 3);
		// At 68 px per unit, -204 px is 3 units to the left (-204 / 68 = -3).
		Shoot(-204, 0, 8);
		// 102 px is 1.5 units to the right at 68 px per unit.
		string t = Shoot(102, 0, 0.5);
		Play.Run("wait 9");
		return t;
	}

	// From level 1's win screen to level 2 page 2: the front enemy's head, the walker's head where it turns
	// (x -2.2), the crouching one's head.
	static void ToLevelTwoPageTwo()
	{
		LevelOne();
		Play.Run("click BattleWinUI/com/btn_next", "wait 1", "click RedPacketUI/com/btn_close", "wait 1", "click MainUI/btn_start", "wait 1");
		// 51 px is half of the 102 px that make one unit up, which is the head height named above.
		Shoot(0, 51, 2.7);
		Shoot(-150, 0, 3);
		Shoot(354, 0, 9);
	}

	static decimal Money(string line)
	{
		// The amount sits between the first pair of quotes, and its trailing 元 is trimmed. For
		// example, a line holding "1.23元" gives 1.23, read with "." as the decimal point.
		return decimal.Parse(line.Split('"')[1].TrimEnd('元'), CultureInfo.InvariantCulture);
	}

	[Fact]
	public void ShotsKillReloadAndClearThePage()
	{
		Battle();
		string t = Shoot(0, 0, 1.3);
		Assert.Contains("\"1\"", Enemies(t));
		// Right after the shot the bullet item has no select child; the 2 s wait below reloads it.
		Assert.Null(Play.At(t, "BattleUI/Com_bullet_1/list/Com_bullet_item/select"));
		t = Play.Run("wait 2", "tree");
		Assert.NotNull(Play.At(t, "BattleUI/Com_bullet_1/list/Com_bullet_item/select"));
		t = Shoot(-204, 0, 2.9);
		Assert.Contains("\"0\"", Enemies(t));
		Assert.Contains("100%", Play.At(t, "BattleUI/mingzhonglv/value"));
		// After 5 s the next page's two enemies are counted.
		Assert.Contains("\"2\"", Enemies(Play.Run("wait 5", "tree")));
		t = Play.Run("click BattleUI/btn_back", "tree");
		Assert.Null(Play.At(t, "BattleUI"));
		Assert.NotNull(Play.At(t, "MainUI/btn_start"));
	}

	[Fact]
	public void BarrelBlastAndGold()
	{
		Assert.Contains("\"0\"", Enemies(LevelOne()));
		ToLevelTwoPageTwo();
		Shoot(0, 51, 3);
		string t = Shoot(-170, 0, 9);
		// Gold is read before the next shot so the later check can show that the kill raised it.
		int gold = int.Parse(Play.At(t, "BattleUI/goldbar/gold").Split('"')[1]);
		t = Shoot(0, 0, 2);
		Assert.Contains("\"2\"", Enemies(t));
		Assert.True(int.Parse(Play.At(t, "BattleUI/goldbar/gold").Split('"')[1]) > gold);
	}

	[Fact]
	public void LevelOneWinDoubleAndNext()
	{
		LevelOne();
		string t = Play.Run("tree");
		Assert.Contains("\"1\"", Play.At(t, "BattleWinUI/com/level_num"));
		Assert.Contains("\"100\"", Play.At(t, "BattleWinUI/com/award/gold_hd"));
		Assert.Contains("50%", Play.At(t, "BattleWinUI/com/Text_jindu"));
		t = Play.Run("click BattleWinUI/com/btn_double_gold", "wait 2", "tree");
		Assert.Contains("\"200\"", Play.At(t, "BattleWinUI/com/goldbar/gold"));
		t = Play.Run("click BattleWinUI/com/btn_next", "wait 1", "tree");
		Assert.Contains("\"2\"", Play.At(t, "MainUI/Com_guanka/level_num_1"));
	}

	[Fact]
	public void RedPacketEnemyThenLevelRedPacketThenWin()
	{
		ToLevelTwoPageTwo();
		Assert.Contains("\"2\"", Enemies(Shoot(0, 0, 3)));
		string t = Shoot(0, 51, 0.3);
		Assert.Contains("\"1\"", Enemies(t));
		Assert.NotNull(Play.At(t, "BattleUI/baotouCom"));
		Assert.NotNull(Play.At(Play.Run("wait 3", "tree"), "BattleUI/Com_hongbao_list/list/Com_Img_Hongbao"));
		Shoot(-170, 0, 9);
		Shoot(0, 0, 3);
		Shoot(-170, 0, 3);
		t = Shoot(340, 0, 7);
		// The win screen is held back until the level red packet is opened.
		Assert.Null(Play.At(t, "BattleWinUI"));
		t = Play.Run("click RedPacketUI/com/btn_open", "wait 1", "tree");
		decimal level = Money(Play.At(t, "RedPacketDetailsUI/com/money"));
		Assert.NotNull(Play.At(t, "BattleWinUI"));
		t = Play.Run("click RedPacketDetailsUI/com/btn_close", "wait 3", "tree");
		Assert.Contains("突击步枪", Play.At(t, "NewGunUI/com/name"));
		t = Play.Run("click NewGunUI/com/btn_get_vido", "wait 2", "tree");
		// The withdraw button's amount matches the opened level red packet; the envelope opened
		// below adds to it.
		Assert.Equal(level, Money(Play.At(t, "MainUI/btn_tixian/icon/title")));
		t = Play.Run("click MainUI/Com_hongbao_list/list/0", "wait 1", "tree");
		decimal envelope = Money(Play.At(t, "RedPacketDetailsUI/com/money"));
		Assert.Null(Play.At(t, "MainUI/Com_hongbao_list"));
		Assert.Equal(level + envelope, Money(Play.At(t, "MainUI/btn_tixian/icon/title")));
	}
}
