namespace Garrario
{
	/// <summary>
	/// The aircraft prefab to fly: the airplane the menu put in TGGameManager.currentAirplane.
	/// </summary>
	public static class AircraftsPrefab
	{
		public static string selectedAircraft
		{
			get { return TGGameManager.currentAirplane.name; }
		}
	}
}
