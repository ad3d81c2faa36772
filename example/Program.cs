// Does the engine's part and no more: sets up the players, makes the Wildwoods map with RMScript, and adds
// market managers for each team so that a run also shows the computer players' trade triggers.
using System;
using System.Linq;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.WriteLine("usage: example MAPSIZE(0 small .. 3 huge) CIV:TEAM[:human] ...   e.g. example 1 Greek:0:human Norse:1");
			return 1;
		}

		RandomMap.NewGame(1);
		foreach (string player in args.Skip(1))
		{
			string[] parts = player.Split(':');
			RandomMap.AddPlayer(parts[0], int.Parse(parts[1]), parts.Length > 2 && parts[2] == "human");
		}

		RMScript script = new RMScript();
		script.GenerateMap(RMScript.mapLoaderMapTypes.Skirmish, new int[0, 0], 0, 1, 0, int.Parse(args[0]),
			RMScript.mapLoaderGameModeTypes.Standard);
		foreach (int team in Enumerable.Range(1, RandomMap.cNumberNonSpectatorPlayers).Select(RandomMap.GetPlayerTeam).Distinct())
		{
			script.UtilsEC_AddMarketManager(team, 600, 300, -100, 100, 60f);
		}
		return 0;
	}
}
