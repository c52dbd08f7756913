/// <summary>
/// Small enums for truck direction, object kind, level access state, world and ad trigger.
/// </summary>
public enum DurectionTruck {
	left = 0,
	right = 1,
}

public enum GOType {
	line = 0,
	figure = 1,
	truck = 2,
}

public enum LevelAccessType {
	close = 0,
	open = 1,
	done = 2,
}

public enum LevelsWorlds {
	simple = 0,
	underwater = 1,
}

public enum adsPoint {
	endLevel = 0,
	restart = 1,
	help = 2,
}
