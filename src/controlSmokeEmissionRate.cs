using UnityEngine;

/// <summary>
/// Turns the engine smoke particles on and off.
/// </summary>
public class controlSmokeEmissionRate : MonoBehaviour {

	bool active = true;

	public bool isActive {
		get { return active; }
		set {
			active = value;
			if(active) GetComponent<ParticleSystem>().Play();
			else GetComponent<ParticleSystem>().Stop();
		}
	}
}
