using System.Collections.Generic;

/// <summary>
/// A mission record of a city's missions file: Mission_NN_city with the manoeuvres or targets to do
/// (missionTypes) and how many of each (missionQuantity), both comma lists.
/// </summary>
public class DefinitionMission : ObjectDefinition
{
	public enum MissionType
	{
		Loop = 1,
		OutsideLoop = 2,
		BarrelRoll = 3,
		AileronRoll = 4,
		HalfCuban = 5,
		CubanEight = 6,
		Immelmann = 7,
		Landing = 8,
		Pole = 10,
		Ring = 11,
		Balloon = 12,
		Goal = 13
	}

	public string name;
	public int menuOrder;
	public List<MissionType> missionTypes = new List<MissionType>();
	public List<int> missionQuantity = new List<int>();

	public override void SetValue(string name, string value)
	{
		switch (name)
		{
		case "name":
			this.name = value;
			break;
		case "menuOrder":
			this.menuOrder = int.Parse(value);
			break;
		case "missionTypes":
			foreach (string id in value.Split(','))
				this.missionTypes.Add((MissionType) int.Parse(id));
			break;
		case "missionQuantity":
			foreach (string quantity in value.Split(','))
				this.missionQuantity.Add(int.Parse(quantity));
			break;
		}
	}
}
