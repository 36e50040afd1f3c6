/// <summary>
/// Progress states a mission can be in, each with a fixed integer value.
/// </summary>
public enum MissionStatus
{
	LandCompleted = 0,
	Completed = 1,
	Locked = 2,
	Unlocked = 3
}
