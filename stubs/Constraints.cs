// Part of the plain stand-in for the game engine's random-map API (see RandomMap.cs): constraints only hold
// the arguments they are made with; nothing here solves them.
public class Constraint
{
	public string Name { get; }
	public float BufferDistance { get; private set; }

	protected Constraint(string name)
	{
		Name = name;
	}

	public void SetBufferDistance(float distance) => BufferDistance = distance;
}

public class TypeDistanceConstraint : Constraint
{
	public string Type { get; }
	public float Distance { get; }

	public TypeDistanceConstraint(string name, string type, float distance) : base(name)
	{
		Type = type;
		Distance = distance;
	}
}

public class TerrainDistanceConstraint : Constraint
{
	public string Terrain { get; }
	public bool Passable { get; }
	public float Distance { get; }

	public TerrainDistanceConstraint(string name, string terrain, bool passable, float distance) : base(name)
	{
		Terrain = terrain;
		Passable = passable;
		Distance = distance;
	}
}

public class ClassDistanceConstraint : Constraint
{
	public Class AvoidClass { get; }
	public float Distance { get; }

	public ClassDistanceConstraint(string name, Class avoidClass, float distance) : base(name)
	{
		AvoidClass = avoidClass;
		Distance = distance;
	}
}

public class BoxConstraint : Constraint
{
	public float StartX { get; }
	public float StartZ { get; }
	public float EndX { get; }
	public float EndZ { get; }

	public BoxConstraint(string name, float startX, float startZ, float endX, float endZ) : base(name)
	{
		StartX = startX;
		StartZ = startZ;
		EndX = endX;
		EndZ = endZ;
	}
}

public class AreaDistanceConstraint : Constraint
{
	public Area Area { get; }
	public float Distance { get; }

	public AreaDistanceConstraint(string name, Area area, float distance) : base(name)
	{
		Area = area;
		Distance = distance;
	}
}

public class AreaMaxDistanceConstraint : Constraint
{
	public Area Area { get; }
	public float MaxDistance { get; }

	public AreaMaxDistanceConstraint(string name, Area area, float maxDistance) : base(name)
	{
		Area = area;
		MaxDistance = maxDistance;
	}
}

public class AreaConstraint : Constraint
{
	public Area Area { get; }

	public AreaConstraint(string name, Area area) : base(name)
	{
		Area = area;
	}
}
