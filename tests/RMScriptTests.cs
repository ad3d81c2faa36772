using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The engine stand-in keeps its record in static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RMScriptTests
{
	/// <summary>
	/// Uses a fixed seed of 7 and adds only computer-run Norse players, one for each team entry.
	/// </summary>
	private static void newGame(params int[] teams)
	{
		RandomMap.NewGame(7);
		foreach (int team in teams)
		{
			RandomMap.AddPlayer("Norse", team, false);
		}
	}

	/// <summary>
	/// Returns the live shared log, not a copy, so the next NewGame empties it.
	/// </summary>
	private static List<string> generate(int settingMapSize, int settingMapResources)
	{
		new RMScript().GenerateMap(RMScript.mapLoaderMapTypes.Skirmish, new int[0, 0], 0, settingMapResources, 0,
			settingMapSize, RMScript.mapLoaderGameModeTypes.Standard);
		return RandomMap.Log;
	}

	[Fact]
	public void WildwoodsMapForTwoTeamsOfTwo()
	{
		newGame(0, 0, 1, 1);
		List<string> log = generate(1, 1);

		// Medium base 480 meters times the team-of-two scale.
		Assert.Equal("map size 600 x 600 meters", log[0]);
		for (int i = 1; i <= 4; i++)
		{
			Assert.Single(log, line => line.StartsWith("area player areas" + i + " "));
			Assert.Single(log, line => line.StartsWith("area player forest" + i + ","));
		}
		Assert.Equal(4, log.Count(line => line.StartsWith("area hunt area")));
		Assert.Equal(15 + 10 * 4, log.Count(line => line.StartsWith("area cover woods")));
		Assert.Equal(4 + 2, log.Count(line => line.StartsWith("place Huntables 1")));
		Assert.Equal(4 + 2, log.Count(line => line.StartsWith("place Huntables 2")));
		Assert.Equal("info Finished generating B02 Wildwoods Map", log.Last());
	}

	[Fact]
	public void MarketManagersTradeForTheTeamsComputerPlayers()
	{
		RandomMap.NewGame(7);
		RandomMap.AddPlayer("Greek", 0, true);
		RandomMap.AddPlayer("Norse", 0, false);
		RandomMap.AddPlayer("Egyptian", 1, false);

		// Player 1 is human and player 3 is on another team, so only player 2's triggers are
		// expected.
		new RMScript().UtilsEC_AddMarketManager(0, 600, 300, -100, 100, 60f);

		string[,] pairs = { { "food", "gold" }, { "wood", "gold" }, { "stone", "gold" }, { "gold", "food" }, { "gold", "wood" } };
		List<string> expected = new List<string>();
		for (int i = 0; i < 5; i++)
		{
			string surplus = pairs[i, 0], need = pairs[i, 1];
			string trigger = "trigger UtilsEC_P2_START_" + surplus + "_TO_" + need;
			// For the first pair (i = 0), the timer is 60 + 7 = 67 s, and each later pair adds 7 s
			// more.
			expected.AddRange(new[]
			{
				trigger,
				trigger + ": after " + (60 + 7 * (i + 1)) + " s",
				trigger + ": player 2 has Norse_Bldg_Market > 0",
				trigger + ": player 2 has " + surplus + " > 600",
				trigger + ": player 2 has " + need + " < 300",
				trigger + ": grant player 2 " + surplus + " -100",
				trigger + ": grant player 2 " + need + " 100"
			});
		}
		Assert.Equal(expected, RandomMap.Log);
	}

	[Theory]
	[InlineData(100, 100, "INVALID nSurplusDelta:[100]")]
	[InlineData(-100, -5, "INVALID nNeedDelta:[-5]")]
	public void MarketManagerRefusesWrongSignedDeltas(int surplusDelta, int needDelta, string message)
	{
		newGame(0);

		new RMScript().UtilsEC_AddMarketManager(600, 300, surplusDelta, needDelta, 60f, 1);

		// A wrong-signed delta leaves exactly one log line, and that line names the bad value.
		Assert.Contains(message, Assert.Single(RandomMap.Log));
	}

	[Theory]
	[InlineData(new[] { 0, 1 }, 300)]
	[InlineData(new[] { 0, 1, 1 }, 500)]
	[InlineData(new[] { 0, 0, 0, 1, 1, 1 }, 600)]
	[InlineData(new[] { 0, 1, 1, 1, 1 }, 700)]
	[InlineData(new[] { 0, 0, 0, 0, 0, 1 }, 400)]
	public void MapSizeFollowsTheLargestTeam(int[] teams, int meters)
	{
		newGame(teams);

		// Uses the small base of 400. For example, teams 0, 1, 1 have a largest team of two, so
		// 400 × 1.25 = 500.
		Assert.Equal("map size " + meters + " x " + meters + " meters", generate(0, 1)[0]);
	}

	[Theory]
	[InlineData(new[] { 0, 1 }, "0.3-0.35", "0.8-0.85")]
	[InlineData(new[] { 0, 0, 1 }, "0.2-0.4", "0.7-0.9")]
	public void PlayersArePlacedInTheSectionsForTheirCount(int[] teams, string team0Section, string team1Section)
	{
		newGame(teams);
		List<string> log = generate(0, 1);

		Assert.Contains("team 0 in section " + team0Section, log);
		Assert.Contains("team 1 in section " + team1Section, log);
	}

	[Fact]
	public void StartingResourcesFollowTheMapResourcesSetting()
	{
		newGame(0, 1);
		// Copied, because the next NewGame clears the list that generate returned.
		List<string> low = generate(0, 0).ToList();
		newGame(0, 1);
		List<string> high = generate(0, 2);

		Assert.Equal(1, startingAmount(high, "starting gold"));
		Assert.Equal(1, startingAmount(high, "starting stone"));
		Assert.Equal(4, startingAmount(low, "starting berries"));
		Assert.Equal(8, startingAmount(high, "starting berries"));
		// Going from low to high adds 2 × 2 = 4 hunt.
		Assert.Equal(startingAmount(low, "starting hunt") + 4, startingAmount(high, "starting hunt"));
	}

	private static int startingAmount(List<string> log, string name)
	{
		// Reads the count inside the item brackets. For example, "place starting berries: 1 x [8
		// BerryBush] …" gives 8.
		string line = log.First(entry => entry.StartsWith("place " + name + ": 1 x ["));
		return int.Parse(Regex.Match(line, @"\[(\d+) ").Groups[1].Value);
	}
}
