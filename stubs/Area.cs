// Part of the plain stand-in for the game engine's random-map API (see RandomMap.cs): classes, areas and
// object definitions hold what the script sets on them; building or placing one only records it.
using System.Collections.Generic;

public class Class
{
	public string Name { get; }

	public Class(string name)
	{
		Name = name;
	}
}

public class Area
{
	private readonly List<string> mClasses = new List<string>();
	private readonly List<Constraint> mConstraints = new List<Constraint>();
	private float mSize;
	private string mLocation = "";
	private string mTerrain = "";
	private string mForest = "";

	public string Name { get; }
	public bool IsBuilt { get; private set; }

	public Area(string name)
	{
		Name = name;
		RandomMap.mAreas.Add(this);
	}

	public void SetSize(float minFraction, float maxFraction) => mSize = maxFraction;
	public void SetLocation(float x, float z) => mLocation = " at " + RandomMap.Num(x) + ", " + RandomMap.Num(z);
	public void SetTerrainType(string terrain) => mTerrain = ", terrain " + terrain;
	public void SetForestType(string forest) => mForest = ", forest " + forest;
	public void SetCoherence(float coherence) { }
	public void SetForestDensity(float density) { }
	public void SetForestClumpiness(float clumpiness) { }
	public void SetForestUnderbrush(float underbrush) { }
	public void SetSmoothDistance(int distance) { }
	public void SetConstraintBufferParameters(float buffer, float min, float max) { }
	public void AddInfluenceSegment(float fromX, float fromZ, float toX, float toZ) { }
	public void AddConstraint(Constraint constraint) => mConstraints.Add(constraint);
	public void AddToClass(Class areaClass) => mClasses.Add(areaClass.Name);

	public bool Build()
	{
		IsBuilt = true;
		RandomMap.Write("area " + Name + mLocation + ", size " + RandomMap.Num(mSize) + mTerrain + mForest
			+ ", classes [" + string.Join(", ", mClasses) + "], " + mConstraints.Count + " constraints");
		return true;
	}
}

public class ObjectDef
{
	private readonly List<string> mItems = new List<string>();
	private readonly List<Constraint> mConstraints = new List<Constraint>();
	private float mMinDistance;
	private float mMaxDistance;
	private bool mHerd;

	public string Name { get; }

	public ObjectDef(string name)
	{
		Name = name;
	}

	public void AddItem(string type, int count, float clusterDistance) => mItems.Add(count + " " + type);
	public void SetCreateHerd(bool herd) => mHerd = herd;
	public void SetMinDistance(float meters) => mMinDistance = meters;
	public void SetMaxDistance(float meters) => mMaxDistance = meters;
	public void AddConstraint(Constraint constraint) => mConstraints.Add(constraint);

	public void PlacePerPlayer(bool playerOwned, int count)
	{
		for (int player = 1; player <= RandomMap.cNumberNonSpectatorPlayers; player++)
		{
			write(count, "for player " + player + ", " + distances());
		}
	}

	public void PlaceAtLoc(int player, float x, float z, int count)
	{
		write(count, "for player " + player + " at " + RandomMap.Num(x) + ", " + RandomMap.Num(z) + ", " + distances());
	}

	public void PlaceInArea(int player, Area area, int count) => write(count, "for player " + player + " in " + area.Name);

	private string distances() => RandomMap.Num(mMinDistance) + "-" + RandomMap.Num(mMaxDistance) + " m away";

	private void write(int count, string where)
	{
		RandomMap.Write("place " + Name + ": " + count + " x [" + string.Join(", ", mItems) + "]" + (mHerd ? " herd " : " ")
			+ where + ", " + mConstraints.Count + " constraints");
	}
}
