// A plain stand-in for the game engine's random-map API, not the engine: it holds the players that the host
// adds and the map size, lays out nothing (no terrain, no constraint solving), and keeps a record, one line
// for each thing the script asks for, that it also prints, so that a run and a test can read the result.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public enum ElevationType
{
	ELEVATION_NONE
}

public class RandomMap
{
	private class Player
	{
		public string Civ;
		public int Team;
		public bool Human;
		public float X = 0.5f;
		public float Z = 0.5f;
	}

	// Areas are measured in tiles of this many meters a side.
	private const float cTileMeters = 2.0f;

	private static readonly List<Player> mPlayers = new List<Player>();
	internal static readonly List<Area> mAreas = new List<Area>();
	private static Random mRandom = new Random(0);
	private static float mMapX = 1.0f;
	private static float mMapZ = 1.0f;
	private static int mPlacementTeam;
	private static float mSectionFrom;
	private static float mSectionTo = 1.0f;
	private static string mTrigger;

	// What the script asked for, one line each, in order.
	public static List<string> Log { get; } = new List<string>();

	// The host's part: a new game with a random seed, then its players.
	public static void NewGame(int seed)
	{
		mPlayers.Clear();
		mAreas.Clear();
		Log.Clear();
		mRandom = new Random(seed);
	}

	public static void AddPlayer(string civ, int team, bool human)
	{
		mPlayers.Add(new Player { Civ = civ, Team = team, Human = human });
	}

	internal static void Write(string line)
	{
		Log.Add(line);
		Console.WriteLine(line);
	}

	internal static string Num(float value)
	{
		return value.ToString("0.####", CultureInfo.InvariantCulture);
	}

	// Players: 1..n; player 0 is nature.
	public static int cNumberPlayers => mPlayers.Count + 1;
	public static int cNumberNonSpectatorPlayers => mPlayers.Count;
	public static int GetPlayerTeam(int player) => mPlayers[player - 1].Team;
	public static bool IsPlayerHuman(int player) => mPlayers[player - 1].Human;
	public static string GetPlayerCiv(int player) => mPlayers[player - 1].Civ;
	public static float PlayerLocXFraction(int player) => mPlayers[player - 1].X;
	public static float PlayerLocZFraction(int player) => mPlayers[player - 1].Z;

	// Map
	public static void SetMapSize(int xMeters, int zMeters)
	{
		mMapX = xMeters;
		mMapZ = zMeters;
		Write("map size " + xMeters + " x " + zMeters + " meters");
	}

	public static float XMetersToFraction(float meters) => meters / mMapX;
	public static float ZMetersToFraction(float meters) => meters / mMapZ;
	public static float XFractionToMeters(float fraction) => fraction * mMapX;
	public static float AreaTilesToFraction(int tiles) => tiles * cTileMeters * cTileMeters / (mMapX * mMapZ);

	public static void SetMapElevationParameters(ElevationType type, float frequency, int octaves, float persistence, float variance)
	{
		Write("elevation " + type);
	}

	public static void InitializeAsLandWithMix(string mix, float height, float variance)
	{
		Write("land with mix " + mix);
	}

	public static void SetMapType(string type) => Write("map type " + type);
	public static void SetStatusText(string text, float progress) => Write(("status " + Num(progress) + " " + text).TrimEnd());
	public static void Info(string text) => Write("info " + text);

	public static float RandFloat(float min, float max) => min + (float)mRandom.NextDouble() * (max - min);
	public static int RandInt(int min, int max) => mRandom.Next(min, max + 1);

	public static void BuildAllAreas()
	{
		foreach (Area area in mAreas.Where(area => !area.IsBuilt).ToList())
		{
			area.Build();
		}
	}

	public static Area FindArea(string name) => mAreas.FirstOrDefault(area => area.Name == name);

	// Placement: the current team's players stand evenly along a section (fractions of a full turn, from the
	// +x axis) of a circle around the centre.
	public static void SetTeamSpacingModifier(float modifier) => Write("team spacing " + Num(modifier));
	public static void SetPlacementTeam(int team) => mPlacementTeam = team;

	public static void SetPlacementSection(float from, float to)
	{
		mSectionFrom = from;
		mSectionTo = to;
	}

	public static void PlacePlayersCircular(float xRadius, float zRadius, float variance)
	{
		List<Player> team = mPlayers.Where(player => player.Team == mPlacementTeam).ToList();
		Write("team " + mPlacementTeam + " in section " + Num(mSectionFrom) + "-" + Num(mSectionTo));
		for (int i = 0; i < team.Count; i++)
		{
			float turn = team.Count == 1 ? (mSectionFrom + mSectionTo) / 2
				: mSectionFrom + (mSectionTo - mSectionFrom) * i / (team.Count - 1);
			team[i].X = 0.5f + xRadius * (float)Math.Cos(2 * Math.PI * turn);
			team[i].Z = 0.5f + zRadius * (float)Math.Sin(2 * Math.PI * turn);
			int player = mPlayers.IndexOf(team[i]) + 1;
			Write("player " + player + " (" + team[i].Civ + ", team " + team[i].Team + ") at " + Num(team[i].X) + ", " + Num(team[i].Z));
		}
	}

	// Triggers: conditions and effects belong to the trigger last created.
	public static void CreateTrigger(string name, bool active, bool runImmediately, bool loop)
	{
		mTrigger = name;
		Write("trigger " + name);
	}

	public static void TriggerCondition_Timer(float seconds) => Write("trigger " + mTrigger + ": after " + Num(seconds) + " s");

	public static void TriggerCondition_PlayerUnitCount(int player, string unit, string op, int count)
	{
		Write("trigger " + mTrigger + ": player " + player + " has " + unit + " " + op + " " + count);
	}

	public static void TriggerCondition_PlayerResourceCount(int player, string resource, string op, int amount)
	{
		Write("trigger " + mTrigger + ": player " + player + " has " + resource + " " + op + " " + amount);
	}

	public static void TriggerEffect_GrantResources(int player, string resource, int amount)
	{
		Write("trigger " + mTrigger + ": grant player " + player + " " + resource + " " + amount);
	}
}
