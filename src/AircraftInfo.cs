using UnityEngine;

/// <summary>
/// What TGConstructor tells about the aircraft it built.
/// </summary>
public class AircraftInfo : MonoBehaviour {

	public string aircraftName;
	public int cockpitType;
	public AircraftBuilder.AircraftPadrao aircraftType;
	public float aircraftSize;
	public Transform posWheelFront, posWheelLeft, posWheelRight;
	public string[] scales;
	public bool haveGear;
	public bool haveSpoiler;
}
