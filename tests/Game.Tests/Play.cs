using System;
using System.IO;
using System.Text;
using Xunit;

// Every test starts the game through the Player, which gives each start fresh statics; they share
// one current game, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game the README's way and sends it the Player's commands.</summary>
static class Play
{
	/// <summary>A new player (empty save folder) at the main menu; returns the start's output.</summary>
	public static string NewGame()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_SAVE_DIR", dir);
		return Program.Start();
	}

	/// <summary>The same player starting the game again (a new process, the same saves).</summary>
	public static string Restart()
	{
		return Program.Start();
	}

	/// <summary>Runs the commands in order and returns all they printed.</summary>
	public static string Run(params string[] commands)
	{
		StringBuilder sb = new StringBuilder();
		foreach (string c in commands)
			sb.Append(Program.Run(c));
		return sb.ToString();
	}

	/// <summary>
	/// The line that the tree command prints for the object at this path of child names or indexes,
	/// e.g. "MainUI/goldbar/gold"; null when the path is not in the tree.
	/// </summary>
	public static string At(string tree, string path)
	{
		string[] names = path.Split('/');
		int depth = 0;
		foreach (string line in tree.Split('\n'))
		{
			string t = line.TrimStart();
			string[] w = t.Split(' ');
			int indent = (line.Length - t.Length) / 2;
			if (w.Length < 2 || !char.IsDigit(w[0][0]) || indent > depth)
				continue;
			if (indent < depth)
				return null;
			if ((w[1] == names[depth] || w[0] == names[depth]) && ++depth == names.Length)
				return t;
		}
		return null;
	}
}
