/// <summary>
/// A city record of Menu/Data/Cities/Cities.
/// </summary>
public class DefinitionCity : ObjectDefinition
{
	public string name;
	public string displayName;
	public int menuOrder;

	/// <summary>
	/// Keys other than the three below are ignored; menuOrder goes through int.Parse, so a
	/// non-numeric value throws FormatException.
	/// </summary>
	public override void SetValue(string name, string value)
	{
		switch (name)
		{
		case "name":
			this.name = value;
			break;
		case "displayName":
			this.displayName = value;
			break;
		case "menuOrder":
			this.menuOrder = int.Parse(value);
			break;
		}
	}
}
