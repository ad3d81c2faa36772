using System.Collections.Generic;
using System.Linq;
using Xunit;

// The engine stand-in keeps its record in static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RMScriptTests
{
	private static List<string> generate(int settingMapSize, params (string civ, int team, bool human)[] players)
	{
		RandomMap.NewGame(7);
		foreach ((string civ, int team, bool human) in players)
		{
			RandomMap.AddPlayer(civ, team, human);
		}
		new RMScript().GenerateMap(RMScript.mapLoaderMapTypes.Skirmish, new int[0, 0], 0, 1, 0, settingMapSize,
			RMScript.mapLoaderGameModeTypes.Standard);
		return RandomMap.Log;
	}

	[Fact]
	public void WildwoodsMapForTwoTeamsOfTwo()
	{
		List<string> log = generate(1, ("Greek", 0, true), ("Norse", 0, false), ("Egyptian", 1, false), ("Greek", 1, false));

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
}
