/*
 * Builds a two-team forest map and adds timed resource-exchange triggers for computer players. The
 * trigger helpers give each selected player five triggers. Each trigger swaps spare food, wood or
 * stone for gold, or spare gold for food or wood, and only while that player owns a market. The
 * map path places two teams on opposite sides of a circle and lays a forest floor around each
 * base. It then scatters thin cover woods, grows a central forest, rings each base with forest and
 * seeds a hunt spot beside each base. Finally it splits the map into two halves that hold
 * huntables, trees, creatures, far mines and far berries, with the same number of placement calls
 * on each half.
 */
using System.Collections.Generic;
using System.Linq;

public partial class RMScript : RandomMap 
{
	#region UtilsEC Functions

	//Function to add market managers for all players in a given team. Based on nBaseInterval, these managers will create the market managers
	//Staggering the delay length of each manager per player.
	public void UtilsEC_AddMarketManager(int nTEAM, int nCheckSurplusAmt, int nCheckNeedAmt,
		int nSurplusDelta, int nNeedDelta, float nBaseInterval)
	{
		// Visits players 1 to cNumberPlayers - 1 and passes each non-human member of nTEAM to the
		// per-player overload with the same settings. Human players and other teams get no
		// triggers.
		for (int i = 1; i < cNumberPlayers; i++)
		{
			if ((GetPlayerTeam(i) == nTEAM) && (IsPlayerHuman(i) == false))
			{
				UtilsEC_AddMarketManager(nCheckSurplusAmt, nCheckNeedAmt, nSurplusDelta, nNeedDelta, nBaseInterval,
					i);
			}
		}
	}
		
	//Function to add market managers for all players. Based on nBaseInterval, these managers will create the market managers
	//Staggering the delay length of each manager per player.
	public void UtilsEC_AddMarketManager (int nCheckSurplusAmt, int nCheckNeedAmt, int nSurplusDelta, 
		int nNeedDelta, float nBaseInterval, int nPlayer)
	{
		// Deltas are added straight to the stockpiles, so the surplus delta must be zero or
		// negative (it removes) and the need delta zero or positive (it adds). A wrong sign logs
		// through Info and returns before any trigger exists, so that player gets none of the
		// five.
		if (nSurplusDelta > 0)
		{
			Info("UtilsEC_AddMarketManager: INVALID nSurplusDelta:[" + nSurplusDelta
				+ "] - this should be a negative number.");
			return;
		}
		if (nNeedDelta < 0)
		{
			Info("UtilsEC_AddMarketManager: INVALID nNeedDelta:[" + nNeedDelta
				+ "] - this should be a positive number.");
			return;
		}
	
		// Makes one trigger per pass for five exchange pairs: food, wood and stone to gold on
		// passes 1 to 3, then gold to food and gold to wood on passes 4 and 5. Pass 1 keeps the
		// food-to-gold defaults set at the top of the body.
		for (int i = 1; i < 6; i++)
		{
			string nSURPLUS = "food";
			string nNEED = "gold";
			if (i == 2)
			{
				nSURPLUS = "wood";
				nNEED = "gold";
			}
			else if (i == 3)
			{
				nSURPLUS = "stone";
				nNEED = "gold";
			}
			else if (i == 4)
			{
				nSURPLUS = "gold";
				nNEED = "food";
			}
			else if (i == 5)
			{
				nSURPLUS = "gold";
				nNEED = "wood";
			}

			// The market unit name depends on the player's civilization, so it is looked up per
			// player and fed to the unit-count condition below.
			string nTR_COND_UNIT_COUNT = UtilsCH_GetPlayerCivUnitBySuffix(nPlayer, "Bldg_Market");
			
			// The name carries the player number and both resources, so one player's five triggers
			// differ; e.g. player 3 on pass 2 gives "UtilsEC_P3_START_wood_TO_gold".
			string nTriggerName = "UtilsEC_P" + nPlayer + "_START_" + nSURPLUS + "_TO_" + nNEED;
			CreateTrigger(nTriggerName, true, false, true);
			// Timers are staggered 7 apart by pass: with nBaseInterval 30 the five triggers use
			// 37, 44, 51, 58 and 65. The same offsets apply to every player, since nBaseInterval
			// is not varied per player here.
			TriggerCondition_Timer(nBaseInterval + (i*7));
			TriggerCondition_PlayerUnitCount(nPlayer, nTR_COND_UNIT_COUNT, ">", 0);
			// Both resource tests are strict. With nCheckSurplusAmt 1000 and nCheckNeedAmt 200,
			// food 1200 and gold 150 pass, while food of exactly 1000 does not.
			TriggerCondition_PlayerResourceCount(nPlayer, nSURPLUS, ">", nCheckSurplusAmt);
			TriggerCondition_PlayerResourceCount(nPlayer, nNEED, "<", nCheckNeedAmt);
			// With nSurplusDelta -300 and nNeedDelta 100, a firing takes 300 of the surplus
			// resource and gives 100 of the needed one.
			TriggerEffect_GrantResources(nPlayer, nSURPLUS, nSurplusDelta);
			TriggerEffect_GrantResources(nPlayer, nNEED, nNeedDelta);
		}
	}

	//Function set map size array for wildwoods map.
	private void setWildwoodsMapSizeArray(int maxTeam)
	{
		// The scale stays 1.0 when maxTeam is outside 1 to 4, leaving the base sizes unchanged.
		float rmMapSizeScaleForTeam = 1.0f;
		
		switch (maxTeam)
		{
            case 1:
                rmMapSizeScaleForTeam = wildwoodsMapSizeScaleTeamOfOne;
				break;
            case 2:
                rmMapSizeScaleForTeam = wildwoodsMapSizeScaleTeamOfTwo;
				break;
            case 3:
				rmMapSizeScaleForTeam = wildwoodsMapSizeScaleTeamOfThree;
				break;
            case 4:
				rmMapSizeScaleForTeam = wildwoodsMapSizeScaleTeamOfFour;
				break;
		}
	
		// Holds four entries, small to huge. Each is a base size times the team scale, truncated
		// by the int cast: a base of 210 with scale 1.25 gives 262.5, stored as 262.
		mapSizeArray = new []
			{
				(int)(wildwoodsMapSizeBaseSmall*rmMapSizeScaleForTeam),
				(int)(wildwoodsMapSizeBaseMedium*rmMapSizeScaleForTeam),
				(int)(wildwoodsMapSizeBaseLarge*rmMapSizeScaleForTeam),
				(int)(wildwoodsMapSizeBaseHuge*rmMapSizeScaleForTeam)
			};
	}
	
	#endregion UtilsEC Functions
	
	#region BasicFunctions		
	/// <summary>
	/// Sets placement only for teams 0 and 1, at radius 0.38 for both. Starting groupings and
	/// starting-resource constraints follow once players have places.
	/// </summary>
	private void placeMapPlayersWildwoods(int settingFormation, int settingMapSize, mapLoaderGameModeTypes gameMode)
	{
		// Exactly two non-spectator players get narrow sections, 0.30–0.35 and 0.80–0.85. Any
		// other count gets wider sections, 0.20–0.40 and 0.70–0.90, which leave room for several
		// teammates. In both cases the two sections start half a circle apart.
		if (cNumberNonSpectatorPlayers == 2)
		{
			//1v1
			SetTeamSpacingModifier(0.8f);
        	
        	SetPlacementTeam(0);
        	SetPlacementSection(0.30f, 0.35f);
        	PlacePlayersCircular(0.38f, 0.38f, 0.0f);
        	
        	SetPlacementTeam(1);
        	SetPlacementSection(0.80f, 0.85f);
        	PlacePlayersCircular(0.38f, 0.38f, 0.0f);
		}
		else
		{
			SetTeamSpacingModifier(0.8f);
        	
        	//team 1
        	SetPlacementTeam(0);
        	SetPlacementSection(0.20f, 0.40f);
        	PlacePlayersCircular(0.38f, 0.38f, 0.0f);
        	
        	//team 2
        	SetPlacementTeam(1);
        	SetPlacementSection(0.70f, 0.9f);
        	PlacePlayersCircular(0.38f, 0.38f, 0.0f);
		}
		
		placeStartingGroupings();
		
		createStartingResourceConstraints(7, cStartingResourcesGoldVsStone);
	}
	
	/// <summary>
	/// Picks a random terrain with the "Wildwoods Forest" modifier, turns elevation off, fills the
	/// land from baseMix and tags the map as both grass and land.
	/// </summary>
	private void setWildwoodsMapTerrain()
	{
		List<string> terrainModifiers = new List<string>
			{
				"Wildwoods Forest"
			};
	
		GetRandomTerrain(false, terrainModifiers);
		
		SetMapElevationParameters(ElevationType.ELEVATION_NONE, 0.01f, 7, 0.5f, 4.0f);

		InitializeAsLandWithMix(baseMix, 5f, 0.0f);
		
		SetMapType("grass");
		SetMapType("land");		
	}
	#endregion BasicFunctions		
	
	/// <summary>
	/// Runs the whole build in one fixed order, because later constraints measure distance to
	/// areas, classes and objects placed earlier. For example, the side forests avoid treesClass,
	/// which by then holds the central and player forests, and close stone avoids the close gold
	/// placed just before it.
	/// </summary>
	private void createWildwoodsMapShort(
		mapLoaderMapTypes settingMapType,
		int[,] mapResourcesTable,
		int settingStartingResources,
		int settingMapResources,
		int settingFormation,
		int settingMapSize,
		mapLoaderGameModeTypes gameMode
		)
	{
		//OS-Classes
		createRandomMapClasses();
		
		//Class
		Class splitCliffClass = new Class("split cliff class");
		// areaPlayerClass later keeps cover woods, huntables, trees, predators and dangerous
		// animals off the bases. treesClass gathers the central, player and side forests so new
		// forests can space themselves from it. splitMapClass keeps the two half-map areas apart.
		Class areaPlayerClass = new Class("player areas class");
		Class splitMapClass = new Class("split map class");
		Class treesClass = new Class("trees class");
		Class huntAreasClass = new Class("hunt areas class");
		
		/////////////////////////////////////////////////////////////////
		// Constraints
		/////////////////////////////////////////////////////////////////	
		createMapConstraints(
				resourceBufferDistance: 5.0f,
				cliffVsCliffDist: cAvoidHillDist,
				goldVsGoldDist: 10f,
				stoneVsStoneDist: 100f,
				berryVsBerryDist: 70f,
				forestVsForestDist: 60f,
				bonusVsForestDist: 10f,
				whaleDeerVsWallPalisadeDist: 30f,
				hunterGroundsPredatorVsPredatorDist: 30.0f,
				predatorVsPredatorDist: 50.0f,
				predatorVsForestDist: 24f,
				berryVsForestDist: 10f,
				forestVsResource: 60f,
				cliffVsResource: cAvoidHillDist,
				majorPlayerVsMajorPlayerDist: 75f,
				minorPlayerVsMinorPlayerDist: 25f,
				berryVsTreeDist: 10f,
				predatorVsPredatorDistNonSpectator: cPredatorVsPredatorDist,
				dangerousVsDangerousDist: 5f,
				dangerousVsDangerousDistNonSpectator: 2f,
				avoidHuntTypeDistVal: 75f,
				mapSizeType: settingMapSize
		);
		

		Constraint calcGoldVsStoneConstraint = new TypeDistanceConstraint("gold v stone", "MineGold", 6f);
		Constraint fishAvoidShoreConstraint = new TerrainDistanceConstraint("fish Avoid Shore", "Land", true, 6f);
		Constraint deerAvoidPlayer = new ClassDistanceConstraint("deer avoid player", mClassPlayer, 30f);
		// The 30 m deer spacing and 30 m player clearance go into ripleyAnimalConstraints,
		// together with the edge box.
		Constraint nearPlayerDeerVsDeer = new TypeDistanceConstraint("near player deer v deer", huntableType, 30f);

		// Forest Avoid Edge
		float distFromMapEdge = XMetersToFraction(10.0f);
		float distFromMapEdgeZ = ZMetersToFraction(10.0f);
		Constraint forestVsEdgeBox = new BoxConstraint("forest v edge", 0f + distFromMapEdge, 0f + distFromMapEdgeZ, 1.0f - distFromMapEdge, 1.0f - distFromMapEdgeZ);
		forestVsEdgeBox.SetBufferDistance(4.0f);

		// Uses the same inset scheme with cCliffVsCliffDist metres. This box keeps the later
		// huntables, mines and berries off the edges.
		float distFromMapEdgeForCliff = XMetersToFraction(cCliffVsCliffDist);
		float distFromMapEdgeForCliffZ = ZMetersToFraction(cCliffVsCliffDist);
		Constraint cliffVsEdgeBox = new BoxConstraint("vs edge", 0f+distFromMapEdgeForCliff, 0f+distFromMapEdgeForCliffZ,1.0f-distFromMapEdgeForCliff,1.0f-distFromMapEdgeForCliffZ);		

		//various lists
		List <Constraint> avoidSplitAreaConstraints = new List<Constraint>()
			{
				mFarPlayerConstraint,
				mCliffVscliff
			};

		List <Constraint> cliffConstraints = new List<Constraint>()
		{
			mCliffVscliff,
			mFarPlayerConstraint
		};
		List <Constraint> avoidMindGameConstraints = new List<Constraint>()
		{
			mCliffVscliff,
			mFarPlayerConstraint
		};
		List <Constraint> avoidWeirdTerrainConstraints = new List<Constraint>()
		{
			mCliffVscliff,
			mFarPlayerConstraint
		};
		List <Constraint> forestConstraints = new List<Constraint>()
		{
			mAvoidAll,
			mForestAvoidWater,
			mAvoidCliff,
			mBigForestVsBigForest,
			mForestVsResources,
			mForestPlayerGroupingConstraint,
			mPlayerConstraint,
			forestVsEdgeBox
		};
		
		List <Constraint> treesConstraints = new List<Constraint>()
		{
			mAvoidAll,
			mForestAvoidCliff,
			mForestAvoidWater,
			mForestVsForest,
			mForestVsResources,
			mPlayerConstraint,
			mAvoidCliff
		};
		List <Constraint> goldConstraints = new List<Constraint>()
		{
			mAvoidAll,
			mMinesAvoidPlayers,
			mGoldVsGold,
			mAvoidWater,
			mShortAvoidCliff,
			mAvoidForest
		};
		List <Constraint> stoneConstraints = new List<Constraint>()
		{
			mAvoidAll,
			mMinesAvoidPlayers,
			mStoneVsStone,
			mAvoidWater,
			mShortAvoidCliff,
			calcGoldVsStoneConstraint,
			mAvoidForest
		};
		List <Constraint> deerConstraints = new List<Constraint>()
		{
			mDeerVsDeer,
			mDeerVsGold,
			mDeerVsStone,
			mDeerVsTree,
			mAvoidWater,
			mShortAvoidCliff,
			mDeerPlayerGroupingConstraint
		};
		List <Constraint> predatorConstraints = new List<Constraint>()
		{
			mAvoidAll,
			mAvoidWater,
			mPredatorVsPredator,
			mPredatorVsForest,
			mFarPlayerConstraint,
			mShortAvoidCliff
		};
		List <Constraint> dangerousConstraints = new List<Constraint>()
		{
			mAvoidAll,
			mAvoidWater,
			mDangerousVsDangerous,
			mDangerousVsForest,
			mFarPlayerConstraint,
			mShortAvoidCliff
		};
		List <Constraint> herdableConstraints = new List<Constraint>()
		{
			mAvoidAll,
			mAvoidWater,
			mMediumPlayerConstraint
		};
		List <Constraint> berryConstraints = new List<Constraint>()
		{
			mAvoidAll,
			mAvoidWater,
			mBerryVsBerry,
			mBerryVsForest,
			mFarPlayerConstraint,
			mShortAvoidCliff
		};
		List <Constraint> ductConstraints = new List<Constraint>()
		{
			mAvoidAll,
			mPlayerConstraint,
			mAvoidCliff
		};
		List <Constraint> ripleyAnimalConstraints = new List<Constraint>()
		{
			mAvoidAll,
			nearPlayerDeerVsDeer,
			deerAvoidPlayer,
			mAvoidWater,
			mDeerVsTree,
			cliffVsEdgeBox
		};
		
		List<Constraint> fishConstraints = new List<Constraint>()
		{
			mFishVsFish,
			mFishAvoidEdgeOfMap,
			fishAvoidShoreConstraint
		};
		
		//Map set up
		SetStatusText("", 0.2f);
		
		//Skirmish Only - A01, B01, B02
		placeMapPlayersWildwoods(settingFormation, settingMapSize, gameMode);
		
		//Skirmish Only - A01, B01, B02
		placeStartingResources(settingMapResources);
		
		//Other init
		goldConstraints.Add(mFarPlayerConstraint);
		
		//Player areas
		for (int i = 1; i <= cNumberNonSpectatorPlayers; i++)
		{
			// Gives each base a 1200-tile forest-floor area with full coherence in
			// areaPlayerClass. It is built now so the cover woods below can measure their distance
			// to it.
			Area playerBasePlayerAvoidsArea = new Area("player areas" + i);
			playerBasePlayerAvoidsArea.SetSize(AreaTilesToFraction(1200), AreaTilesToFraction(1200));
			playerBasePlayerAvoidsArea.SetLocation(PlayerLocXFraction(i), PlayerLocZFraction(i));
			playerBasePlayerAvoidsArea.SetTerrainType("greek\\forestfloor11_df");
			playerBasePlayerAvoidsArea.SetCoherence(1.0f);
			playerBasePlayerAvoidsArea.AddToClass(areaPlayerClass);
			playerBasePlayerAvoidsArea.Build();
		}
		
        Constraint nearPlayerAreaAvoidanceConstraint = new ClassDistanceConstraint("cover woods avoid players", areaPlayerClass, 2.0f);
        Class coverWoodsClass = new Class("cover woods class");
		Constraint coverWoodsAvoidCoverWoodsConstraint = new ClassDistanceConstraint("cover woods avoid cover woods", coverWoodsClass, 1.0f);

        // Makes 15 plus 10 per player sparse wood patches, e.g. 35 for two players and 95 for
        // eight. Density 0.0175 spreads a thin scatter over each 1700-tile area, kept 2 m off the
        // bases and 1 m off other patches. Each patch is built at once, so later ones see earlier
        // ones through coverWoodsClass.
        for (int i = 0; i < 15 + (cNumberNonSpectatorPlayers * 10); ++i)
		{
			Area coverWoodsLocationArea = new Area("cover woods" + i);
			coverWoodsLocationArea.SetSize(AreaTilesToFraction(1700), AreaTilesToFraction(1700));
			coverWoodsLocationArea.SetCoherence(1.0f);
			coverWoodsLocationArea.SetForestType(forestType);
			coverWoodsLocationArea.SetForestDensity(0.0175f);
			coverWoodsLocationArea.SetForestClumpiness(0.5f);
			coverWoodsLocationArea.SetForestUnderbrush(0.0f);
			coverWoodsLocationArea.AddConstraint(nearPlayerAreaAvoidanceConstraint);
			coverWoodsLocationArea.AddConstraint(coverWoodsAvoidCoverWoodsConstraint);
			coverWoodsLocationArea.AddToClass(coverWoodsClass);
			coverWoodsLocationArea.Build();
		}

		// Grows a dense forest (0.32) covering 0.08 of the map at the centre. Four influence
		// segments each run from the centre to a random point within 0.1 of it on both axes,
		// stretching the shape unevenly.
		Area centralForestArea = new Area("central woods");
		centralForestArea.SetSize(0.08f, 0.08f);
		centralForestArea.SetLocation(0.5f, 0.5f);
		centralForestArea.SetCoherence(0.85f);
		centralForestArea.SetForestType(forestType);
		centralForestArea.SetForestDensity(0.32f);
		centralForestArea.SetForestClumpiness(0.8f);
		centralForestArea.SetForestUnderbrush(0.0f);
		centralForestArea.AddInfluenceSegment(0.5f, 0.5f, RandomMap.RandFloat(0.4f, 0.6f), RandomMap.RandFloat(0.4f, 0.6f));
		centralForestArea.AddInfluenceSegment(0.5f, 0.5f, RandomMap.RandFloat(0.4f, 0.6f), RandomMap.RandFloat(0.4f, 0.6f));
		centralForestArea.AddInfluenceSegment(0.5f, 0.5f, RandomMap.RandFloat(0.4f, 0.6f), RandomMap.RandFloat(0.4f, 0.6f));
		centralForestArea.AddInfluenceSegment(0.5f, 0.5f, RandomMap.RandFloat(0.4f, 0.6f), RandomMap.RandFloat(0.4f, 0.6f));
		centralForestArea.AddToClass(treesClass);
		centralForestArea.Build();
		
		//Player forrest buildup
        Constraint playerForestsAvoidCentralForest = new AreaDistanceConstraint("player forest avoid central woods", centralForestArea, cAvoidHillDist);
		for (int i = 1; i <= cNumberNonSpectatorPlayers; ++i)
		{			
			// This 900-tile helper at the base has no terrain or forest of its own. It only
			// anchors the two distance constraints that follow.
			Area playerForestsArea = new Area("player forest area" + i);
			playerForestsArea.SetSize(AreaTilesToFraction(900), AreaTilesToFraction(900));
			playerForestsArea.SetLocation(PlayerLocXFraction(i), PlayerLocZFraction(i));
			playerForestsArea.SetCoherence(0.7f);
			playerForestsArea.Build();
			
            // Together these keep each player forest between 1 m and 18 m outside the helper area,
            // giving a band of forest just beyond the base. A spot 10 m out passes; one inside the
            // helper, or 20 m out, fails.
            Constraint playerForestsNearArea = new AreaMaxDistanceConstraint("player forest near area" + i, playerForestsArea, 18.0f);
            Constraint playerForestsAvoidArea = new AreaDistanceConstraint("player forest avoid area" + i, playerForestsArea, 1.0f);
			
			Area playerForestsAreaPlayer = new Area("player forest" + i);
                playerForestsAreaPlayer.SetSize(AreaTilesToFraction(180), AreaTilesToFraction(200));
                playerForestsAreaPlayer.SetCoherence(0.75f);
                playerForestsAreaPlayer.SetForestType(forestType);
                playerForestsAreaPlayer.SetForestDensity(0.32f);
                playerForestsAreaPlayer.SetForestClumpiness(0.8f);
                playerForestsAreaPlayer.SetForestUnderbrush(0.0f);
                playerForestsAreaPlayer.AddConstraint(playerForestsAvoidCentralForest);
                playerForestsAreaPlayer.AddConstraint(playerForestsNearArea);
                playerForestsAreaPlayer.AddConstraint(playerForestsAvoidArea);
                playerForestsAreaPlayer.AddToClass(treesClass);
                playerForestsAreaPlayer.Build();
		}
		
		//Player Huntable
		for (int i = 1; i <= cNumberNonSpectatorPlayers; ++i)
		{			
			// Makes 1100-tile zones at each base, looked up again by name, "player hunt area" plus
			// the player number, in the placement loop below.
			Area playerHuntAvoidArea = new Area("player hunt area" + i);
			playerHuntAvoidArea.SetSize(AreaTilesToFraction(1100), AreaTilesToFraction(1100));
			playerHuntAvoidArea.SetLocation(PlayerLocXFraction(i), PlayerLocZFraction(i));
			playerHuntAvoidArea.SetCoherence(1f);
			playerHuntAvoidArea.AddToClass(huntAreasClass);
			playerHuntAvoidArea.Build();
		}
				
		//Ripley start below
		float rippleyRandomX = 0.0f;
		float rippleyRandomZ = 0.0f;
		
		int failCount = 0;
		// At this point treesClass holds only the central and player forests, since the cover
		// woods sit in coverWoodsClass.
		Constraint noTrees = new ClassDistanceConstraint("temp areas avoid forests", treesClass, 10.0f);
		
		// The header advances i and j together, so a failed try keeps j - i; a successful build
		// (or 5000 failed tries) advances i once more, so j - i drops by one for each player and
		// the loop ends after the last player.
		for (int i = 1, j = cNumberNonSpectatorPlayers; i <= j; i++, j++)
		{
			//position for ripple places::		
			rippleyRandomX = RandomMap.RandFloat(0.0f, 1.0f);
			rippleyRandomZ = RandomMap.RandFloat(0.0f, 1.0f);
		
			// This 10-tile probe only tests the spot; it is never used after Build. A failed Build
			// counts as one rejected try, and the next pass draws a fresh random spot.
			Area tempNearArea = new Area("temp areas location" + i);
			tempNearArea.SetSize(AreaTilesToFraction(10), AreaTilesToFraction(10));
			tempNearArea.SetCoherence(1.0f);
			tempNearArea.SetLocation(rippleyRandomX, rippleyRandomZ);
			tempNearArea.AddConstraint(noTrees);
			
			// areaPlayer counts the players still to come after this one, so areaHuntPlayer is the
			// player served now: "player hunt area1" first, up to the last player.
			int areaPlayer = j - i;
			int areaHuntPlayer = cNumberNonSpectatorPlayers - areaPlayer;
			
			// Together these keep the probe at least 1 m and at most 5 m from the current player's
			// hunt zone, a thin ring around it.
			Constraint avoidPlayerHunt = new AreaDistanceConstraint("temp areas avoid hunt area" + i, FindArea("player hunt area" + areaHuntPlayer), 1.0f);
			Constraint nearPlayerHunt = new AreaMaxDistanceConstraint("temp areas near hunt area" + i, FindArea("player hunt area" + areaHuntPlayer), 5.0f);
				
			tempNearArea.AddConstraint(avoidPlayerHunt);
			tempNearArea.AddConstraint(nearPlayerHunt);
			// Failures accumulate across fresh spots. After 5000 in a row the extra increment
			// skips that player with no hunt area, and the count restarts for the next player.
			if (tempNearArea.Build() == false)
			{
				failCount = failCount + 1;
				if (failCount == 5000)
				{
					RandomMap.Info("failCount reached max");
					i = i + 1;
					failCount = 0;
				}
			}
			else
			{
				RandomMap.Info("Building hunt area " +i+ " " +j);
				ObjectDef tempHunt = new ObjectDef("hunt animals" + i);
				tempHunt.AddItem(selectedData.HuntableType, 1, 1.0f);
				tempHunt.SetCreateHerd(true);
				
				ObjectDef tempHuntTrees = new ObjectDef("hunt trees" + i);
				tempHuntTrees.AddItem(selectedData.StragglerTreeType, RandomMap.RandInt(1,3), 5.0f);
				tempHuntTrees.SetCreateHerd(true);
						
				Area tempHuntArea = new Area("hunt area" + i);
				tempHuntArea.SetSize(AreaTilesToFraction(60), AreaTilesToFraction(80));
				tempHuntArea.SetLocation(rippleyRandomX, rippleyRandomZ);
				tempHuntArea.SetTerrainType(selectedData.ForestTerrainTexture);
				tempHuntArea.SetCoherence(0.6f);
				tempHuntArea.SetSmoothDistance(3);
				tempHuntArea.SetConstraintBufferParameters(3.0f, 0.3f, 0.7f);
				tempHuntArea.Build();
				
				// Places the one-animal herd definition suggestedHuntableNum + 2 times, e.g. 8
				// when the suggested number is 6. It also places one group of 1 to 3 straggler
				// trees, all inside the 60–80 tile patch that takes the forest terrain texture.
				tempHunt.PlaceInArea(0, tempHuntArea, suggestedHuntableNum + 2);
				tempHuntTrees.PlaceInArea(0, tempHuntArea, 1);
				// This extra increment, on top of the loop header's, moves on to the next player
				// and clears the failure count.
				i = i + 1;
				failCount = 0;
			}
		}
		
		//split map builder
		Constraint avoidCliffSplit = new TerrainDistanceConstraint("split map avoid cliffs", "land", false, 5.0f);
		Constraint willNotInterfere = new ClassDistanceConstraint("split map avoid each other", splitMapClass, 25.0f);
		Area splitMapTop = new Area("split map team 1");
		splitMapTop.SetSize(0.5f, 0.5f);
		splitMapTop.SetLocation(0.0f, 0.5f);
		splitMapTop.SetCoherence(1.0f);
		splitMapTop.AddConstraint(avoidCliffSplit);
		splitMapTop.AddConstraint(willNotInterfere);
		splitMapTop.AddToClass(splitMapClass);
		Area splitMapBottom = new Area("split map team 2");
		splitMapBottom.SetSize(0.5f, 0.5f);
		splitMapBottom.SetLocation(1.0f, 0.5f);
		splitMapBottom.SetCoherence(1.0f);
		splitMapBottom.AddConstraint(avoidCliffSplit);
		splitMapBottom.AddConstraint(willNotInterfere);
		splitMapBottom.AddToClass(splitMapClass);

		// Build queued areas --
		RandomMap.BuildAllAreas();
		// Progress advances from 0.2 to 0.7 here and reaches 1.0 at the end.
		RandomMap.SetStatusText("", 0.7f);
		
		//Synchronized Huntables building here - in either case it is deer stand here.
		Constraint huntAvoidsTrees = new TypeDistanceConstraint("hunt avoid trees", "tree", 5.0f);
		Constraint huntAvoidsPlayers = new ClassDistanceConstraint("hunt avoid players", areaPlayerClass, 20.0f);
		Constraint huntAvoidsHunt = new TypeDistanceConstraint("hunt avoid hunt", huntableType, 55.0f);
		// Each side's huntables keep 38 m from the opposite half. The first set avoids
		// splitMapBottom at x 1, so it stays toward the x 0 side; the second set does the reverse.
		Constraint huntAvoidMapSplit = new AreaDistanceConstraint("hunt 1 area", splitMapBottom, 38.0f);
		Constraint huntAvoidMapSplit2 = new AreaDistanceConstraint("hunt 2 area", splitMapTop, 38.0f);
		
		List <Constraint> split1Constraints = new List<Constraint>()
		{
			cliffVsEdgeBox,
			huntAvoidsTrees,
			huntAvoidsPlayers,
			huntAvoidsHunt,
			huntAvoidMapSplit
		};
		// Makes player count + 2 calls per side, e.g. 6 each for four players. The loop index
		// keeps each name unique, and huntAvoidsHunt keeps herds 55 m apart across both sides.
		int loopBreaker = 0;
		while (loopBreaker < cNumberNonSpectatorPlayers+2)
		{
			createSkirmishHuntables(split1Constraints, "Huntables 1" + loopBreaker, 1, suggestedHuntableNum, suggestedHuntableNum + 2, 0.5f, -1f, -1f);
			loopBreaker++;
		}
		
		
		
		List <Constraint> split2Constraints = new List<Constraint>()
		{
			cliffVsEdgeBox,
			huntAvoidsTrees,
			huntAvoidsPlayers,
			huntAvoidsHunt,
			huntAvoidMapSplit2
		};
		int loopBreaker2 = 0;
		while (loopBreaker2 < cNumberNonSpectatorPlayers+2)
		{
			createSkirmishHuntables(split2Constraints, "Huntables 2" + loopBreaker2, 1, suggestedHuntableNum, suggestedHuntableNum + 2, 0.5f, -1f, -1f);
			loopBreaker2++;
		}
		
		//Trees.
		Constraint treesAvoidTrees = new ClassDistanceConstraint("trees avoid trees class", treesClass, cMinePlayerDist);
		Constraint avoidCliffTrees = new ClassDistanceConstraint("trees avoid cliff class", splitCliffClass, 24);
		Constraint treesAvoidPlayers = new ClassDistanceConstraint("tree avoid players", areaPlayerClass, 25.0f);
		Constraint treesAvoidHunt = new TypeDistanceConstraint("trees avoid hunt", huntableType, 8.0f);
		Constraint team1TreesAvoid = new AreaDistanceConstraint("trees 1 area", splitMapBottom, 25.0f);
		Constraint team2TreesAvoid = new AreaDistanceConstraint("trees 2 area", splitMapTop, 25.0f);
		
		// Makes 2 × player count + 1 forests per side, e.g. 9 each for four players. Each pass
		// builds one forest per side, alternating, and each keeps 25 m from the opposite split
		// area.
		for (int i = 0; i < cNumberNonSpectatorPlayers*2 + 1; ++i)
		{
			Area team1Trees = new Area("team 1 trees" + i);
			team1Trees.SetSize(AreaTilesToFraction(200), AreaTilesToFraction(240));
			team1Trees.SetCoherence(0.55f);
			team1Trees.SetForestType(forestType);
			team1Trees.SetForestDensity(0.22f);
			team1Trees.SetForestClumpiness(0.8f);
			team1Trees.SetForestUnderbrush(0.0f);
			team1Trees.AddConstraint(treesAvoidTrees);
			team1Trees.AddConstraint(avoidCliffTrees);
			team1Trees.AddConstraint(treesAvoidPlayers);
			team1Trees.AddConstraint(treesAvoidHunt);
			team1Trees.AddConstraint(team1TreesAvoid);
			team1Trees.AddToClass(treesClass);
			team1Trees.Build();
			
			Area team2Trees = new Area("team 2 trees" + i);
			team2Trees.SetSize(AreaTilesToFraction(200), AreaTilesToFraction(240));
			team2Trees.SetCoherence(0.55f);
			team2Trees.SetForestType(forestType);
			team2Trees.SetForestDensity(0.22f);
			team2Trees.SetForestClumpiness(0.8f);
			team2Trees.SetForestUnderbrush(0.0f);
			team2Trees.AddConstraint(treesAvoidTrees);
			team2Trees.AddConstraint(avoidCliffTrees);
			team2Trees.AddConstraint(treesAvoidPlayers);
			team2Trees.AddConstraint(treesAvoidHunt);
			team2Trees.AddConstraint(team2TreesAvoid);
			team2Trees.AddToClass(treesClass);
			team2Trees.Build();
		}
		
		//Predators
		Constraint avoidPlayerPredators = new ClassDistanceConstraint("predators avoid players", areaPlayerClass, cMinePlayerDist);
		Constraint avoidPlayerDangerous = new ClassDistanceConstraint("dangerous avoid players", areaPlayerClass, cMinePlayerDist);
		
		// Each AreaConstraint keeps spawns inside one split area: team 1 spawns use splitMapTop at
		// x 0, and team 2 spawns use splitMapBottom at x 1.
		Constraint team1PredatorSpawn = new AreaConstraint("predators spawn team 1 side", splitMapTop);
		Constraint team2PredatorSpawn = new AreaConstraint("predators spawn team 2 side", splitMapBottom);
		
		Constraint team1DangerousSpawn = new AreaConstraint("dangerous spawn team 1 side", splitMapTop);
		Constraint team2DangerousSpawn = new AreaConstraint("dangerous spawn team 2 side", splitMapBottom);
		
		
		List <Constraint> predatorSplit1Constraints = new List<Constraint>()
		{
			team1PredatorSpawn,
			avoidPlayerPredators,
			mAvoidAll,
			mAvoidWater,
			mPredatorVsPredator,
			mPredatorVsForest
		};
		// Makes suggestedPredatorNum calls per side, each held inside its own half and off the
		// bases by cMinePlayerDist.
		int loopBreakerPredator1 = 0;
		while (loopBreakerPredator1 < suggestedPredatorNum)
		{
			createPredators(predatorSplit1Constraints, "Predator 1 " + loopBreakerPredator1, 1, 1, suggestedPredatorNum, 0.0f, 0.5f, 0.5f, 0.5f);
			loopBreakerPredator1++;
		}
		
		List <Constraint> predatorSplit2Constraints = new List<Constraint>()
		{
			team2PredatorSpawn,
			avoidPlayerPredators,
			mAvoidAll,
			mAvoidWater,
			mPredatorVsPredator,
			mPredatorVsForest
		};
		int loopBreakerPredator2 = 0;
		while (loopBreakerPredator2 < suggestedPredatorNum)
		{
			createPredators(predatorSplit2Constraints, "Predator 2 " + loopBreakerPredator2, 1, 1, suggestedPredatorNum, 0.0f, 0.5f, 0.5f, 0.5f);
			loopBreakerPredator2++;
		}
		
		List <Constraint> dangerousSplit1Constraints = new List<Constraint>()
		{
			team1DangerousSpawn,
			avoidPlayerDangerous,
			mAvoidAll,
			mAvoidWater,
			mDangerousVsDangerous,
			mDangerousVsForest
		};
		int loopBreakerDangerous1 = 0;
		// The <= makes player count / 2 × suggestedDangerousTypeNum + 1 calls per side, using
		// integer division. Four players and 2 types give 5 calls (0 to 4), three players and 2
		// types give 3, and one player still gets 1.
		while (loopBreakerDangerous1 <= cNumberNonSpectatorPlayers / 2 * suggestedDangerousTypeNum)
		{
			createDangerousOrHerdables(dangerousSplit1Constraints, "Dangerous 1 " + loopBreakerDangerous1, 1, 0.0f, 0.5f, 0.5f, 0.5f);
			loopBreakerDangerous1++;
		}
			
		List <Constraint> dangerousSplit2Constraints = new List<Constraint>()
		{
			team2DangerousSpawn,
			avoidPlayerDangerous,
			mAvoidAll,
			mAvoidWater,
			mDangerousVsDangerous,
			mDangerousVsForest
		};
		int loopBreakerDangerous2 = 0;
		while (loopBreakerDangerous2 <= cNumberNonSpectatorPlayers / 2 * suggestedDangerousTypeNum)
		{
			createDangerousOrHerdables(dangerousSplit2Constraints, "Dangerous 2 " + loopBreakerDangerous2, 1, 0.0f, 0.5f, 0.5f, 0.5f);
			loopBreakerDangerous2++;
		}
		
		//Mines
		Constraint mineAvoidHunt = new TypeDistanceConstraint("mines avoid hunt", huntableType, 8.0f);
		Constraint mineAvoidTrees = new TypeDistanceConstraint("mines avoid trees", "tree", 10.0f);
		Constraint farMineTeam1 = new AreaConstraint("far mines team 1", splitMapTop);
		Constraint farMineTeam2 = new AreaConstraint("far mines team 2", splitMapBottom);
		Constraint goldAvoidGold = new TypeDistanceConstraint("gold avoid gold", "gold", 60.0f);
		Constraint stoneAvoidStone = new TypeDistanceConstraint("stone avoid stone", "stone", 55.0f);
		Constraint stoneAvoidGold = new TypeDistanceConstraint("stone avoid gold", "gold", 10.0f);
		
		//close mines
		ObjectDef closeGoldMines = new ObjectDef("close spawn gold mines");
		closeGoldMines.AddItem("MineGold", 1, 1.0f);
		closeGoldMines.SetMinDistance(58.0f);
		closeGoldMines.SetMaxDistance(60.0f);
		closeGoldMines.AddConstraint(cliffVsEdgeBox);
		closeGoldMines.AddConstraint(mineAvoidTrees);
		closeGoldMines.PlacePerPlayer(false, 1);
		
		ObjectDef closeStoneMines = new ObjectDef("close spawn stone mines");
		closeStoneMines.AddItem("MineStone", 1, 1.0f);
		closeStoneMines.SetMinDistance(58.0f);
		closeStoneMines.SetMaxDistance(60.0f);
		closeStoneMines.AddConstraint(cliffVsEdgeBox);
		closeStoneMines.AddConstraint(mineAvoidTrees);
		closeStoneMines.AddConstraint(stoneAvoidGold);
		closeStoneMines.PlacePerPlayer(false, 1);
		
		//far mines - simple Avoid edge, avoid player (as close stone has clause) 
		ObjectDef farGoldMinesT1 = new ObjectDef("far spawn gold mines team 1");
		farGoldMinesT1.AddItem("MineGold", 1, 1.0f);
		farGoldMinesT1.SetMinDistance(XFractionToMeters(0.0f));
		farGoldMinesT1.SetMaxDistance(XFractionToMeters(0.5f));
		farGoldMinesT1.AddConstraint(cliffVsEdgeBox);
		farGoldMinesT1.AddConstraint(mineAvoidHunt);
		farGoldMinesT1.AddConstraint(mineAvoidTrees);
		farGoldMinesT1.AddConstraint(farMineTeam1);
		farGoldMinesT1.AddConstraint(goldAvoidGold);
		farGoldMinesT1.PlaceAtLoc(0, 0.5f, 0.5f, cNumberNonSpectatorPlayers + 2);
		
		ObjectDef farGoldMinesT2 = new ObjectDef("far spawn gold mines team 2");
		farGoldMinesT2.AddItem("MineGold", 1, 1.0f);
		farGoldMinesT2.SetMinDistance(XFractionToMeters(0.0f));
		farGoldMinesT2.SetMaxDistance(XFractionToMeters(0.5f));
		farGoldMinesT2.AddConstraint(cliffVsEdgeBox);
		farGoldMinesT2.AddConstraint(mineAvoidHunt);
		farGoldMinesT2.AddConstraint(mineAvoidTrees);
		farGoldMinesT2.AddConstraint(farMineTeam2);
		farGoldMinesT2.AddConstraint(goldAvoidGold);
		farGoldMinesT2.PlaceAtLoc(0, 0.5f, 0.5f, cNumberNonSpectatorPlayers + 2);
		
		ObjectDef farStoneMinesT1 = new ObjectDef("far spawn stone mines team 1");
		farStoneMinesT1.AddItem("MineStone", 1, 1.0f);
		farStoneMinesT1.SetMinDistance(XFractionToMeters(0.0f));
		farStoneMinesT1.SetMaxDistance(XFractionToMeters(0.5f));
		farStoneMinesT1.AddConstraint(cliffVsEdgeBox);
		farStoneMinesT1.AddConstraint(mineAvoidHunt);
		farStoneMinesT1.AddConstraint(mineAvoidTrees);
		farStoneMinesT1.AddConstraint(farMineTeam1);
		farStoneMinesT1.AddConstraint(stoneAvoidStone);
		farStoneMinesT1.AddConstraint(stoneAvoidGold);
		farStoneMinesT1.PlaceAtLoc(0, 0.5f, 0.5f, cNumberNonSpectatorPlayers + 2);
		
		ObjectDef farStoneMinesT2 = new ObjectDef("far spawn stone mines team 2");
		farStoneMinesT2.AddItem("MineStone", 1, 1.0f);
		farStoneMinesT2.SetMinDistance(XFractionToMeters(0.0f));
		farStoneMinesT2.SetMaxDistance(XFractionToMeters(0.5f));
		farStoneMinesT2.AddConstraint(cliffVsEdgeBox);
		farStoneMinesT2.AddConstraint(mineAvoidHunt);
		farStoneMinesT2.AddConstraint(mineAvoidTrees);
		farStoneMinesT2.AddConstraint(farMineTeam2);
		farStoneMinesT2.AddConstraint(stoneAvoidStone);
		farStoneMinesT2.AddConstraint(stoneAvoidGold);
		farStoneMinesT2.PlaceAtLoc(0, 0.5f, 0.5f, cNumberNonSpectatorPlayers + 2);
		
		//Berry Bushes
		Constraint berryAvoidBerry = new TypeDistanceConstraint("berries avoid berries", "BerryBush", 40.0f);
		Constraint berryAvoidHunt = new TypeDistanceConstraint("berries avoid hunt", huntableType, 12.0f);
		Constraint berryAvoidTrees = new TypeDistanceConstraint("berries avoid trees", "tree", 8.0f);
		Constraint berryAvoidGold = new TypeDistanceConstraint("berries avoid gold", "gold", 8.0f);
		Constraint berryAvoidStone = new TypeDistanceConstraint("berries avoid stone", "stone", 8.0f);
		Constraint farBerryAvoidBerry = new TypeDistanceConstraint("far berries avoid berries", "BerryBush", 60.0f);
		Constraint farBerryTeam1 = new AreaConstraint("far berries team 1", splitMapTop);
		Constraint farBerryTeam2 = new AreaConstraint("far berries team 2", splitMapBottom);
		
		//close berry bushes
		ObjectDef closeBerryBushes = new ObjectDef("close spawn berry bushes");
		// Each placement is a group of 5 bushes, and PlacePerPlayer is given a count of 2 for
		// every player.
		closeBerryBushes.AddItem("BerryBush", 5, 3.0f);
		closeBerryBushes.SetMinDistance(56.0f);
		closeBerryBushes.SetMaxDistance(62.0f);
		closeBerryBushes.AddConstraint(cliffVsEdgeBox);
		closeBerryBushes.AddConstraint(berryAvoidBerry);
		closeBerryBushes.AddConstraint(berryAvoidTrees);
		closeBerryBushes.AddConstraint(berryAvoidGold);
		closeBerryBushes.AddConstraint(berryAvoidStone);
		closeBerryBushes.PlacePerPlayer(false, 2);
		
		// Places player count + 1 far berry groups per side from the map centre, each held inside
		// that side's split area.
		ObjectDef farBerryBushesT1 = new ObjectDef("far spawn berry bushes team 1");
		farBerryBushesT1.AddItem("BerryBush", 5, 3.0f);
		farBerryBushesT1.SetMinDistance(XFractionToMeters(0.0f));
		farBerryBushesT1.SetMaxDistance(XFractionToMeters(0.5f));
		farBerryBushesT1.AddConstraint(cliffVsEdgeBox);
		farBerryBushesT1.AddConstraint(farBerryAvoidBerry);
		farBerryBushesT1.AddConstraint(berryAvoidHunt);
		farBerryBushesT1.AddConstraint(berryAvoidTrees);
		farBerryBushesT1.AddConstraint(berryAvoidGold);
		farBerryBushesT1.AddConstraint(berryAvoidStone);
		farBerryBushesT1.AddConstraint(farBerryTeam1);
		farBerryBushesT1.PlaceAtLoc(0, 0.5f, 0.5f, cNumberNonSpectatorPlayers + 1);

		ObjectDef farBerryBushesT2 = new ObjectDef("far spawn berry bushes team 2");
		farBerryBushesT2.AddItem("BerryBush", 5, 3.0f);
		farBerryBushesT2.SetMinDistance(XFractionToMeters(0.0f));
		farBerryBushesT2.SetMaxDistance(XFractionToMeters(0.5f));
		farBerryBushesT2.AddConstraint(cliffVsEdgeBox);
		farBerryBushesT2.AddConstraint(farBerryAvoidBerry);
		farBerryBushesT2.AddConstraint(berryAvoidHunt);
		farBerryBushesT2.AddConstraint(berryAvoidTrees);
		farBerryBushesT2.AddConstraint(berryAvoidGold);
		farBerryBushesT2.AddConstraint(berryAvoidStone);
		farBerryBushesT2.AddConstraint(farBerryTeam2);
		farBerryBushesT2.PlaceAtLoc(0, 0.5f, 0.5f, cNumberNonSpectatorPlayers + 1);
		
		RandomMap.SetStatusText("", 1.0f);
		RandomMap.Info("Finished generating B02 Wildwoods Map");
	}
}
