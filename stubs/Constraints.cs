// Part of the plain stand-in for the game engine's random-map API (see RandomMap.cs): a constraint keeps its
// name and nothing more; nothing here solves them.
public class Constraint
{
	public string Name { get; }

	protected Constraint(string name)
	{
		Name = name;
	}

	public void SetBufferDistance(float distance) { }
}

public class TypeDistanceConstraint : Constraint
{
	public TypeDistanceConstraint(string name, string type, float distance) : base(name)
	{
	}
}

public class TerrainDistanceConstraint : Constraint
{
	public TerrainDistanceConstraint(string name, string terrain, bool passable, float distance) : base(name)
	{
	}
}

public class ClassDistanceConstraint : Constraint
{
	public ClassDistanceConstraint(string name, Class avoidClass, float distance) : base(name)
	{
	}
}

public class BoxConstraint : Constraint
{
	public BoxConstraint(string name, float startX, float startZ, float endX, float endZ) : base(name)
	{
	}
}

public class AreaDistanceConstraint : Constraint
{
	public AreaDistanceConstraint(string name, Area area, float distance) : base(name)
	{
	}
}

public class AreaMaxDistanceConstraint : Constraint
{
	public AreaMaxDistanceConstraint(string name, Area area, float maxDistance) : base(name)
	{
	}
}

public class AreaConstraint : Constraint
{
	public AreaConstraint(string name, Area area) : base(name)
	{
	}
}
