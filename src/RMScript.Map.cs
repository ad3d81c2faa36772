/*
 * Builds the Wildwoods skirmish map and holds the helpers that its generation steps share.
 * GenerateMap sizes the map from the largest team, then picks terrain and runs the rest of the
 * generation. GetRandomTerrain fills selectedData and the fields copied from it.
 * createMapConstraints and the animal helpers read those fields, so the terrain must be chosen
 * before either runs. The constraints and the starting bases take the Class objects from
 * createRandomMapClasses, so those classes must exist first. Meter-to-fraction conversions read
 * the current map size, so SetMapSize must come before any of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public partial class RMScript : RandomMap
{
	#region Settings

	public enum mapLoaderMapTypes
	{
		Skirmish
	}

	public enum mapLoaderGameModeTypes
	{
		Standard
	}

	// Base side lengths in meters for the map-size setting (small, medium, large, huge), scaled by the size
	// of the largest team.
	private readonly int wildwoodsMapSizeBaseSmall = 400;
	private readonly int wildwoodsMapSizeBaseMedium = 480;
	private readonly int wildwoodsMapSizeBaseLarge = 560;
	private readonly int wildwoodsMapSizeBaseHuge = 640;
	/// <summary>
	/// For example, two teams of two on a medium map give 480 × 1.25 = 600 meters a side, which is
	/// the size the tests expect.
	/// </summary>
	private readonly float wildwoodsMapSizeScaleTeamOfOne = 0.75f;
	private readonly float wildwoodsMapSizeScaleTeamOfTwo = 1.25f;
	private readonly float wildwoodsMapSizeScaleTeamOfThree = 1.5f;
	private readonly float wildwoodsMapSizeScaleTeamOfFour = 1.75f;
	/// <summary>
	/// GenerateMap indexes this array with the lobby's map-size setting, so it needs an entry for
	/// every setting that can be passed.
	/// </summary>
	private int[] mapSizeArray;

	// Distances in meters.
	private const float cAvoidHillDist = 20.0f;
	private const float cCliffVsCliffDist = 30.0f;
	/// <summary>
	/// Used directly by mMinesAvoidPlayers rather than passed in like the other distances.
	/// </summary>
	private const float cMinePlayerDist = 40.0f;
	private const float cPredatorVsPredatorDist = 40.0f;
	private const float cStartingResourcesGoldVsStone = 12.0f;

	#endregion Settings

	#region Terrain

	/// <summary>
	/// One biome choice. GetRandomTerrain filters on Modifiers and copies the other values into the
	/// instance fields.
	/// </summary>
	private class TerrainData
	{
		public List<string> Modifiers;
		public string BaseMix;
		public string ForestType;
		public string HuntableType;
		public string StragglerTreeType;
		public string ForestTerrainTexture;
		public string PredatorType;
		public string DangerousType;
		public int SuggestedHuntableNum;
		public int SuggestedPredatorNum;
		public int SuggestedDangerousTypeNum;
	}

	/// <summary>
	/// Static and shared by every instance. GetRandomTerrain can make this very list its candidate
	/// list, so the candidate list must only be read.
	/// </summary>
	private static readonly List<TerrainData> cTerrainSets = new List<TerrainData>
		{
			new TerrainData
			{
				Modifiers = new List<string> { "Wildwoods Forest" }, BaseMix = "wildwoods_grass_moss", ForestType = "Oak Forest",
				HuntableType = "Deer", StragglerTreeType = "TreeOak", ForestTerrainTexture = "wildwoods\\forestfloor_leaves",
				PredatorType = "Wolf", DangerousType = "Boar", SuggestedHuntableNum = 5, SuggestedPredatorNum = 2, SuggestedDangerousTypeNum = 2
			},
			new TerrainData
			{
				Modifiers = new List<string> { "Wildwoods Forest" }, BaseMix = "wildwoods_grass_autumn", ForestType = "Autumn Forest",
				HuntableType = "Elk", StragglerTreeType = "TreeBirch", ForestTerrainTexture = "wildwoods\\forestfloor_autumn",
				PredatorType = "Bear", DangerousType = "Boar", SuggestedHuntableNum = 4, SuggestedPredatorNum = 1, SuggestedDangerousTypeNum = 1
			},
			new TerrainData
			{
				Modifiers = new List<string> { "Grassland" }, BaseMix = "plains_grass", ForestType = "Pine Forest",
				HuntableType = "Gazelle", StragglerTreeType = "TreePine", ForestTerrainTexture = "plains\\forestfloor_pine",
				PredatorType = "Lion", DangerousType = "Rhinoceros", SuggestedHuntableNum = 6, SuggestedPredatorNum = 2, SuggestedDangerousTypeNum = 1
			}
		};

	/// <summary>
	/// Null until GetRandomTerrain runs. createMapConstraints, createPredators and
	/// createDangerousOrHerdables dereference it and throw NullReferenceException if it is still
	/// null.
	/// </summary>
	private TerrainData selectedData;
	private string baseMix;
	private string forestType;
	private string huntableType;
	/// <summary>
	/// Base size of the starting hunt, before the map-resources bonus is added.
	/// </summary>
	private int suggestedHuntableNum;
	private int suggestedPredatorNum;
	private int suggestedDangerousTypeNum;

	// Picks at random among the terrain sets that carry every modifier; when none does, any set is taken
	// if allowed, else the map cannot be made.
	private void GetRandomTerrain(bool anyWhenNoneFits, List<string> modifiers)
	{
		// A set fits only if it carries every requested modifier. ["Wildwoods Forest"] matches the
		// first two sets. An empty list matches all three, because All is true on an empty
		// sequence.
		List<TerrainData> fitting = cTerrainSets.Where(set => modifiers.All(set.Modifiers.Contains)).ToList();
		if (fitting.Count == 0)
		{
			if (anyWhenNoneFits == false)
			{
				throw new InvalidOperationException("GetRandomTerrain: no terrain set is [" + string.Join(", ", modifiers) + "]");
			}
			fitting = cTerrainSets;
		}

		// RandInt's upper bound is inclusive, so Count − 1 is the last index. With the two
		// Wildwoods sets it draws 0 or 1.
		selectedData = fitting[RandomMap.RandInt(0, fitting.Count - 1)];
		baseMix = selectedData.BaseMix;
		forestType = selectedData.ForestType;
		huntableType = selectedData.HuntableType;
		suggestedHuntableNum = selectedData.SuggestedHuntableNum;
		suggestedPredatorNum = selectedData.SuggestedPredatorNum;
		suggestedDangerousTypeNum = selectedData.SuggestedDangerousTypeNum;
	}

	#endregion Terrain

	#region Classes and Constraints

	private Class mClassPlayer;
	private Class mClassCliff;
	private Class mClassForest;

	private Constraint mFarPlayerConstraint, mCliffVscliff, mAvoidAll, mForestAvoidWater, mAvoidCliff, mBigForestVsBigForest,
		mForestVsResources, mForestPlayerGroupingConstraint, mPlayerConstraint, mForestAvoidCliff, mForestVsForest,
		mMinesAvoidPlayers, mGoldVsGold, mAvoidWater, mShortAvoidCliff, mAvoidForest, mStoneVsStone, mDeerVsDeer, mDeerVsGold,
		mDeerVsStone, mDeerVsTree, mDeerPlayerGroupingConstraint, mPredatorVsPredator, mPredatorVsForest, mDangerousVsDangerous,
		mDangerousVsForest, mMediumPlayerConstraint, mBerryVsBerry, mBerryVsForest, mFishVsFish, mFishAvoidEdgeOfMap;

	private Constraint mStartingResourceAvoidAll, mStartingStoneVsGold;

	/// <summary>
	/// Must run before createMapConstraints and placeStartingGroupings. Both pass these fields
	/// along, and they would be null until this method runs.
	/// </summary>
	private void createRandomMapClasses()
	{
		mClassPlayer = new Class("player class");
		mClassCliff = new Class("cliff class");
		mClassForest = new Class("forest class");
	}

	// Distances in meters. The non-spectator distances apply when every player plays; this map has no
	// whales, walls, palisades or hunting grounds, and one set of distances for every map size.
	private void createMapConstraints(float resourceBufferDistance, float cliffVsCliffDist, float goldVsGoldDist,
		float stoneVsStoneDist, float berryVsBerryDist, float forestVsForestDist, float bonusVsForestDist,
		float whaleDeerVsWallPalisadeDist, float hunterGroundsPredatorVsPredatorDist, float predatorVsPredatorDist,
		float predatorVsForestDist, float berryVsForestDist, float forestVsResource, float cliffVsResource,
		float majorPlayerVsMajorPlayerDist, float minorPlayerVsMinorPlayerDist, float berryVsTreeDist,
		float predatorVsPredatorDistNonSpectator, float dangerousVsDangerousDist, float dangerousVsDangerousDistNonSpectator,
		float avoidHuntTypeDistVal, int mapSizeType)
	{
		// Player 0 is nature, so when nobody spectates, cNumberPlayers is exactly one more than
		// cNumberNonSpectatorPlayers.
		bool noSpectators = cNumberNonSpectatorPlayers == cNumberPlayers - 1;

		mFarPlayerConstraint = new ClassDistanceConstraint("far from players", mClassPlayer, majorPlayerVsMajorPlayerDist);
		// The distance is the mean of the two player distances. For example, 60 and 40 give 50.
		mMediumPlayerConstraint = new ClassDistanceConstraint("medium from players", mClassPlayer,
			(majorPlayerVsMajorPlayerDist + minorPlayerVsMinorPlayerDist) / 2);
		mPlayerConstraint = new ClassDistanceConstraint("avoid players", mClassPlayer, minorPlayerVsMinorPlayerDist);
		mForestPlayerGroupingConstraint = new ClassDistanceConstraint("forest v player grouping", mClassPlayer, minorPlayerVsMinorPlayerDist);
		mDeerPlayerGroupingConstraint = new ClassDistanceConstraint("deer v player grouping", mClassPlayer, minorPlayerVsMinorPlayerDist);
		// Uses the fixed cMinePlayerDist instead of a parameter.
		mMinesAvoidPlayers = new ClassDistanceConstraint("mines avoid players", mClassPlayer, cMinePlayerDist);

		mCliffVscliff = new ClassDistanceConstraint("cliff v cliff", mClassCliff, cliffVsCliffDist);
		mAvoidCliff = new ClassDistanceConstraint("avoid cliff", mClassCliff, cliffVsResource);
		mForestAvoidCliff = new ClassDistanceConstraint("forest avoid cliff", mClassCliff, cliffVsResource);
		mShortAvoidCliff = new ClassDistanceConstraint("short avoid cliff", mClassCliff, resourceBufferDistance);

		mBigForestVsBigForest = new ClassDistanceConstraint("big forest v big forest", mClassForest, forestVsForestDist);
		mForestVsForest = new ClassDistanceConstraint("forest v forest", mClassForest, bonusVsForestDist);
		mAvoidForest = new ClassDistanceConstraint("avoid forest", mClassForest, resourceBufferDistance);
		mPredatorVsForest = new ClassDistanceConstraint("predator v forest", mClassForest, predatorVsForestDist);
		mDangerousVsForest = new ClassDistanceConstraint("dangerous v forest", mClassForest, predatorVsForestDist);
		mBerryVsForest = new ClassDistanceConstraint("berry v forest", mClassForest, berryVsForestDist);
		// Keeps forests off every object of the "resource" type, not off the forest class.
		mForestVsResources = new TypeDistanceConstraint("forest v resources", "resource", forestVsResource);

		mAvoidAll = new TypeDistanceConstraint("avoid all", "all", resourceBufferDistance);
		mAvoidWater = new TerrainDistanceConstraint("avoid water", "water", true, resourceBufferDistance);
		mForestAvoidWater = new TerrainDistanceConstraint("forest avoid water", "water", true, resourceBufferDistance);
		mGoldVsGold = new TypeDistanceConstraint("gold v gold", "gold", goldVsGoldDist);
		mStoneVsStone = new TypeDistanceConstraint("stone v stone", "stone", stoneVsStoneDist);
		mBerryVsBerry = new TypeDistanceConstraint("berry v berry", "BerryBush", berryVsBerryDist);

		// Despite its name, it spaces whatever huntable the terrain set chose (Deer, Elk or
		// Gazelle). It therefore reads huntableType, which GetRandomTerrain must have set.
		mDeerVsDeer = new TypeDistanceConstraint("deer v deer", huntableType, avoidHuntTypeDistVal);
		mDeerVsGold = new TypeDistanceConstraint("deer v gold", "gold", resourceBufferDistance);
		mDeerVsStone = new TypeDistanceConstraint("deer v stone", "stone", resourceBufferDistance);
		mDeerVsTree = new TypeDistanceConstraint("deer v tree", "tree", bonusVsForestDist);
		// Predator and dangerous spacing switch to the non-spectator distances when every player
		// plays.
		mPredatorVsPredator = new TypeDistanceConstraint("predator v predator", selectedData.PredatorType,
			noSpectators ? predatorVsPredatorDistNonSpectator : predatorVsPredatorDist);
		mDangerousVsDangerous = new TypeDistanceConstraint("dangerous v dangerous", selectedData.DangerousType,
			noSpectators ? dangerousVsDangerousDistNonSpectator : dangerousVsDangerousDist);

		mFishVsFish = new TypeDistanceConstraint("fish v fish", "fish", resourceBufferDistance);
		// The buffer is converted to fractions with the current map size. For example, 10 m on a
		// 600 m map is about 0.0167, so fish stay inside 0.0167..0.9833 on both axes.
		float edgeX = XMetersToFraction(resourceBufferDistance);
		float edgeZ = ZMetersToFraction(resourceBufferDistance);
		mFishAvoidEdgeOfMap = new BoxConstraint("fish avoid edge of map", edgeX, edgeZ, 1.0f - edgeX, 1.0f - edgeZ);
	}

	private void createStartingResourceConstraints(int startingResourceBufferDist, float goldVsStoneDist)
	{
		mStartingResourceAvoidAll = new TypeDistanceConstraint("starting resources avoid all", "all", startingResourceBufferDist);
		// Only MineGold objects are avoided. placeStartingResources places gold before stone, so
		// the stone placement can see the gold it must keep clear of.
		mStartingStoneVsGold = new TypeDistanceConstraint("starting stone v gold", "MineGold", goldVsStoneDist);
	}

	#endregion Classes and Constraints

	#region Players and Resources

	/// <summary>
	/// Builds a civ-specific unit name, for example "Norse" and "Bldg_TownCenter" give
	/// "Norse_Bldg_TownCenter".
	/// </summary>
	public string UtilsCH_GetPlayerCivUnitBySuffix(int nPlayer, string nSuffix)
	{
		return GetPlayerCiv(nPlayer) + "_" + nSuffix;
	}

	// Each player's starting base, which the player constraints keep other things away from.
	private void placeStartingGroupings()
	{
		for (int i = 1; i <= cNumberNonSpectatorPlayers; i++)
		{
			Area startingBaseArea = new Area("starting base" + i);
			// Converts 300 tiles to a map fraction, which depends on the map size already being
			// set.
			startingBaseArea.SetSize(AreaTilesToFraction(300), AreaTilesToFraction(300));
			startingBaseArea.SetLocation(PlayerLocXFraction(i), PlayerLocZFraction(i));
			startingBaseArea.SetCoherence(1.0f);
			startingBaseArea.AddToClass(mClassPlayer);
			startingBaseArea.Build();

			ObjectDef townCenter = new ObjectDef("starting town center" + i);
			townCenter.AddItem(UtilsCH_GetPlayerCivUnitBySuffix(i, "Bldg_TownCenter"), 1, 0.0f);
			townCenter.PlaceAtLoc(i, PlayerLocXFraction(i), PlayerLocZFraction(i), 1);
		}
	}

	// Each player gets one gold and one stone mine; berries and the starting hunt grow by two with each step
	// of the map-resources setting (0 low, 1 standard, 2 high).
	private void placeStartingResources(int settingMapResources)
	{
		// Adds two per step of the setting. For example, setting 2 gives 4 extra, so 8 berries and
		// suggestedHuntableNum + 4 hunt.
		int extraFood = 2 * settingMapResources;
		placeStartingResource("starting gold", "MineGold", 1, false, 18.0f, 22.0f, mStartingResourceAvoidAll);
		placeStartingResource("starting stone", "MineStone", 1, false, 18.0f, 22.0f, mStartingResourceAvoidAll, mStartingStoneVsGold);
		placeStartingResource("starting berries", "BerryBush", 4 + extraFood, false, 14.0f, 18.0f, mStartingResourceAvoidAll);
		// Only the hunt is placed as a herd. It sits farther out (20–26 m) than the berries (14–18
		// m).
		placeStartingResource("starting hunt", huntableType, suggestedHuntableNum + extraFood, true, 20.0f, 26.0f,
			mStartingResourceAvoidAll);
	}

	/// <summary>
	/// Places one group per player. The count goes to AddItem as the size of that group, with 2 m
	/// between items. Distances are in meters, and the extra constraints are added in the order
	/// given.
	/// </summary>
	private void placeStartingResource(string name, string type, int count, bool herd, float minDistance, float maxDistance,
		params Constraint[] constraints)
	{
		ObjectDef startingResource = new ObjectDef(name);
		startingResource.AddItem(type, count, 2.0f);
		startingResource.SetCreateHerd(herd);
		startingResource.SetMinDistance(minDistance);
		startingResource.SetMaxDistance(maxDistance);
		foreach (Constraint constraint in constraints)
		{
			startingResource.AddConstraint(constraint);
		}
		startingResource.PlacePerPlayer(false, 1);
	}

	#endregion Players and Resources

	#region Animals

	// Distances are fractions of the map's width from (x, z).
	private void createSkirmishHuntables(List<Constraint> constraints, string name, int herdCount, int minAnimals,
		int maxAnimals, float maxDistance, float x, float z)
	{
		placeHerds(constraints, name, huntableType, herdCount, RandomMap.RandInt(minAnimals, maxAnimals), 0.0f, maxDistance, x, z);
	}

	private void createPredators(List<Constraint> constraints, string name, int herdCount, int minAnimals, int maxAnimals,
		float minDistance, float maxDistance, float x, float z)
	{
		placeHerds(constraints, name, selectedData.PredatorType, herdCount, RandomMap.RandInt(minAnimals, maxAnimals),
			minDistance, maxDistance, x, z);
	}

	private void createDangerousOrHerdables(List<Constraint> constraints, string name, int animals, float minDistance,
		float maxDistance, float x, float z)
	{
		// Always a single herd of exactly the given number of animals.
		placeHerds(constraints, name, selectedData.DangerousType, 1, animals, minDistance, maxDistance, x, z);
	}

	// A location of -1 means anywhere on the map: from its centre out to its corners.
	private void placeHerds(List<Constraint> constraints, string name, string animalType, int herdCount, int animals,
		float minDistance, float maxDistance, float x, float z)
	{
		// If either coordinate is negative, both are replaced by the centre. A reach of 0.71 of
		// the width covers the corners of a square map, since half its diagonal is about 0.707.
		if (x < 0.0f || z < 0.0f)
		{
			x = 0.5f;
			z = 0.5f;
			minDistance = 0.0f;
			maxDistance = 0.71f;
		}

		ObjectDef herd = new ObjectDef(name);
		herd.AddItem(animalType, animals, 4.0f);
		herd.SetCreateHerd(true);
		// Both fractions are converted with the X size only. For example, 0.71 on a 600 m map
		// becomes 426 m.
		herd.SetMinDistance(XFractionToMeters(minDistance));
		herd.SetMaxDistance(XFractionToMeters(maxDistance));
		foreach (Constraint constraint in constraints)
		{
			herd.AddConstraint(constraint);
		}
		// Placed for player 0 (nature) at (x, z), herdCount times.
		herd.PlaceAtLoc(0, x, z, herdCount);
	}

	#endregion Animals

	#region Start

	// The engine's call to make the map from the lobby's settings.
	public void GenerateMap(mapLoaderMapTypes settingMapType, int[,] mapResourcesTable, int settingStartingResources,
		int settingMapResources, int settingFormation, int settingMapSize, mapLoaderGameModeTypes gameMode)
	{
		// Finds the player count of the largest team, for example 2 for teams 0, 1, 1. With no
		// players, Max throws InvalidOperationException on the empty sequence.
		setWildwoodsMapSizeArray(Enumerable.Range(1, cNumberNonSpectatorPlayers).GroupBy(GetPlayerTeam).Max(team => team.Count()));
		// The map is square, and the map-size setting selects the side length.
		SetMapSize(mapSizeArray[settingMapSize], mapSizeArray[settingMapSize]);
		setWildwoodsMapTerrain();
		createWildwoodsMapShort(settingMapType, mapResourcesTable, settingStartingResources, settingMapResources,
			settingFormation, settingMapSize, gameMode);
	}

	#endregion Start
}
