/*
 * Holds inspector-set flight values for four aircraft types (climb rate, takeoff distance, flying
 * altitude and turn radius) and hands them out by AircraftBuilder.AircraftPadrao. Each getter is a
 * switch from the enum value to that type's field, and any value outside the four named cases
 * falls back to the Cessna field.
 */
using UnityEngine;

public class AirplanesConfigs : MonoBehaviour {

	public float cessnaClimbRate;

	public float cessnaDistanceToTakeoff;

	public float cessnaFlyingAltitude;

	public float cessnaTurnRadius;

	public float fighterClimbRate;
	
	public float fighterDistanceToTakeoff;
	
	public float fighterFlyingAltitude;
	
	public float fighterTurnRadius;

	public float jatoClimbRate;
	
	public float jatoDistanceToTakeoff;
	
	public float jatoFlyingAltitude;
	
	public float jatoTurnRadius;

	public float ww2ClimbRate;

	public float ww2DistanceToTakeoff;

	public float ww2FlyingAltitude;

	public float ww2TurnRadius;

	/// <summary>
	/// Returns the climb rate for type; enum values without a case get cessnaClimbRate.
	/// </summary>
	public float GetClimbRate(AircraftBuilder.AircraftPadrao type){
		switch(type){
			case AircraftBuilder.AircraftPadrao.Cessna:
				return cessnaClimbRate;
			case AircraftBuilder.AircraftPadrao.Fighter:
				return fighterClimbRate;
			case AircraftBuilder.AircraftPadrao.Jato:
				return jatoClimbRate;
			case AircraftBuilder.AircraftPadrao.WW2:
				return ww2ClimbRate;
			default:
				return cessnaClimbRate;
		}
	}

	/// <summary>
	/// Same mapping as GetClimbRate, over the takeoff-distance fields.
	/// </summary>
	public float GetDistanceToTakeOff(AircraftBuilder.AircraftPadrao type){
		switch(type){
			case AircraftBuilder.AircraftPadrao.Cessna:
				return cessnaDistanceToTakeoff;
			case AircraftBuilder.AircraftPadrao.Fighter:
				return fighterDistanceToTakeoff;
			case AircraftBuilder.AircraftPadrao.Jato:
				return jatoDistanceToTakeoff;
			case AircraftBuilder.AircraftPadrao.WW2:
				return ww2DistanceToTakeoff;
			default:
				return cessnaDistanceToTakeoff;
		}
	}

	/// <summary>
	/// Same mapping, over the flying-altitude fields.
	/// </summary>
	public float GetFlyingAltitude(AircraftBuilder.AircraftPadrao type){
		switch(type){
			case AircraftBuilder.AircraftPadrao.Cessna:
				return cessnaFlyingAltitude;
			case AircraftBuilder.AircraftPadrao.Fighter:
				return fighterFlyingAltitude;
			case AircraftBuilder.AircraftPadrao.Jato:
				return jatoFlyingAltitude;
			case AircraftBuilder.AircraftPadrao.WW2:
				return ww2FlyingAltitude;
			default:
				return cessnaFlyingAltitude;
		}
	}

	/// <summary>
	/// Same mapping, over the turn-radius fields; an enum member added without a case here gets the
	/// Cessna value with no error.
	/// </summary>
	public float GetTurnRadius(AircraftBuilder.AircraftPadrao type){
		switch(type){
			case AircraftBuilder.AircraftPadrao.Cessna:
				return cessnaTurnRadius;
			case AircraftBuilder.AircraftPadrao.Fighter:
				return fighterTurnRadius;
			case AircraftBuilder.AircraftPadrao.Jato:
				return jatoTurnRadius;
			case AircraftBuilder.AircraftPadrao.WW2:
				return ww2TurnRadius;
			default:
				return cessnaTurnRadius;
		}
	}
}
