/// <summary>
/// An airplane record of Menu/Data/Airplanes/Airplanes; owned and price are filled from the store
/// when the menu lists it.
/// </summary>
public class DefinitionAirplane : ObjectDefinition
{
	public string name;
	public string group;
	public int menuOrder;
	public bool owned;
	public string price;

	public override void SetValue(string name, string value)
	{
		switch (name)
		{
		case "name":
			this.name = value;
			break;
		case "group":
			this.group = value;
			break;
		case "menuOrder":
			this.menuOrder = int.Parse(value);
			break;
		}
	}
}
