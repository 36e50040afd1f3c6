/// <summary>
/// Mission task ids: 0 is an empty slot, manoeuvres and the landing stay below 10, targets from
/// 10 up use MissionController.manouverPrefs[id - 10]; DefinitionMission.MissionType casts to the
/// same numbers.
/// </summary>
public enum Missions {
	Loop = 1,
	OutsideLoop,
	BarrelRoll,
	AileronRoll,
	HalfCuban,
	CubanEight,
	Immelmann,
	Landing = 8,
	Pole = 10,
	Ring = 11,
	Balloon = 12,
	Goal = 13
}
