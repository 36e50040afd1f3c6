/*
 * Acts as a record that the aircraft builder fills in: the addTo methods append to the public
 * lists without checking for duplicates, and no other field is set here. install turns the built
 * aircraft into a flying one: it applies the menu's scale, hands the rigidbody to physics and
 * creates the helper objects, each pointed at this aircraft. Of the recorded data, install reads
 * only eixoDistancia.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What TGConstructor gathers about the built aircraft, and install(): sets the aircraft going in
/// the scene with its helpers (stick reader, tower camera, shadow, follower dummy, colliders).
/// </summary>
public class TGAircraftCreator : MonoBehaviour {

	public float eixoDistancia;
	public float dist;
	public Material materialExtra;
	public Material materialCabine;
	public Material materialPilot;
	public string cockpitTextureName;
	public string pilotTextureName;
	public GameObject cabineLow;
	public string Sound_far;
	public string Sound_stage1;
	public string Sound_stage2;
	public string Sound_engineOff;
	public string Sound_starter;
	public GameObject soundStage1;
	public GameObject soundStage2;
	public GameObject soundFar;
	public GameObject soundAirframestress;
	public GameObject soundRoll;
	public GameObject soundStall;
	public GameObject soundWindSounds;
	public GameObject soundPeopleScreaming;
	public GameObject soundPeopleTalking;
	public GameObject soundExplosion;
	public GameObject soundSeatBelt;
	public AircraftBuilder.EngineType engineTypeSelected;
	public List<GameObject> lights = new List<GameObject>();
	public List<GameObject> rotatingWheels = new List<GameObject>();
	public List<GameObject> glass = new List<GameObject>();
	public List<GameObject> cromo = new List<GameObject>();
	public List<GameObject> cockpitPainel = new List<GameObject>();
	public List<GameObject> engines = new List<GameObject>();
	public List<GameObject> meshAvioes = new List<GameObject>();

	public void addToLights (GameObject g) {
		lights.Add(g);
	}

	public void addToRotatingWheels (GameObject g) {
		rotatingWheels.Add(g);
	}

	public void addToGlass (GameObject g) {
		glass.Add(g);
	}

	public void addToCromo (GameObject g) {
		cromo.Add(g);
	}

	public void addToCockpitPainel (GameObject g) {
		cockpitPainel.Add(g);
	}

	public void addToEngines (GameObject g) {
		engines.Add(g);
	}

	public void addToMeshAvioes (GameObject g) {
		meshAvioes.Add(g);
	}

	public void install () {
		// A scale of zero or less keeps the prefab's own scale; a scale of 2 makes the aircraft
		// twice as large on every axis.
		if(LoadAircraftOfMenu.scale > 0)
			transform.localScale = Vector3.one * LoadAircraftOfMenu.scale;
		GetComponent<Rigidbody>().isKinematic = false;

		new GameObject("JoystickManche").AddComponent<JoystickManche>();

		GameObject tower = new GameObject("CameraTower");
		// The tower stands 10 units up and three times eixoDistancia behind along the aircraft's
		// forward direction. For an aircraft at the origin facing +z with eixoDistancia 5, the
		// tower ends up at (0, 10, -15).
		tower.transform.position = transform.position + new Vector3(0, 10, 0) - transform.rotation * Vector3.forward * (eixoDistancia * 3);
		tower.AddComponent<Camera>().enabled = false;
		tower.AddComponent<CameraTower>().plane = transform;

		GameObject shadow = new GameObject("Shadow");
		shadow.transform.position = transform.position;
		shadow.AddComponent<TGShadow>().plane = transform;

		new GameObject("aircraftDummie").AddComponent<FollowAircraft>().objeto = gameObject;

		// FindChild looks only at direct children, so the root needs a child named COLLIDERS. That
		// child is then moved to the scene root, keeping its world pose, and ColiderFollowAircraft
		// is given this aircraft.
		Transform colliders = transform.FindChild("COLLIDERS");
		colliders.parent = null;
		colliders.gameObject.AddComponent<ColiderFollowAircraft>().objeto = gameObject;
	}
}
