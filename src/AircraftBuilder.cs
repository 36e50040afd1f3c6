/// <summary>
/// Kinds the aircraft constructor builds; (int)AircraftPadrao indexes TGConstructor.aircraftPadraoPrefabs.
/// </summary>
public class AircraftBuilder {

	public enum AircraftPadrao { Cessna, Fighter, Jato, WW2 }

	public enum EngineType { }
}
