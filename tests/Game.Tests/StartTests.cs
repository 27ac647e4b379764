/*
 * Checks that a new player's first start reaches the main menu with 0 gold, level 1, and the start
 * and armoury buttons.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void StartReachesTheMainMenuWithGoldLevelsAndButtons()
	{
		Play.NewGame();
		string tree = Play.Run("tree");
		Assert.Contains("\"0\"", Play.At(tree, "MainUI/goldbar/gold"));
		Assert.Contains("\"1\"", Play.At(tree, "MainUI/Com_guanka/level_num_1"));
		Assert.NotNull(Play.At(tree, "MainUI/btn_start"));
		Assert.NotNull(Play.At(tree, "MainUI/btn_inArmoury"));
	}
}
