using UnityEngine;

namespace Garrario
{
	/// <summary>
	/// Works out aileron, elevator and rudder inputs (x, y, z) that bring the aircraft to wings level
	/// and to the flying altitude of its type.
	/// </summary>
	public class TGAutoPilot : MonoBehaviour
	{
		public Vector3 autoInput;

		float altitude;

		void Start () {
			altitude = FindObjectOfType<AirplanesConfigs>().GetFlyingAltitude(GetComponent<AircraftInfo>().aircraftType);
		}

		void FixedUpdate () {
			Vector3 angles = transform.eulerAngles;
			float bankLeft = angles.z > 180 ? angles.z - 360 : angles.z;
			float noseUp = angles.x > 180 ? 360 - angles.x : -angles.x;
			float wantedNoseUp = Mathf.Clamp((altitude - transform.position.y) / 10f, -15f, 15f);
			autoInput.x = Mathf.Clamp(bankLeft / 30f, -1f, 1f);
			autoInput.y = Mathf.Clamp((wantedNoseUp - noseUp) / 15f, -1f, 1f);
			autoInput.z = 0;
		}
	}
}
