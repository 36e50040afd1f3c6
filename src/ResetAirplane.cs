/*
 * Replaces the player's aircraft with a fresh copy of its prefab at the menu's start pose and
 * rebinds the HUD, minimap, joysticks and camera to it. Start caches the scene components and
 * loads the prefab by the current plane's name. loadInDestroy records whether the terrain is shown
 * and re-runs part of the setup. Reset removes the old plane and its helpers, spawns the new plane
 * and re-runs each part's setup, and its button stays disabled until AlignCamera finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ResetAirplane : MonoBehaviour {
	
	GameObject oldAirplane, AtualAirplane;
	RewindButton rewindButton;
	HUDInfoMinimap hudInfoMinimap;
	HUDThrottle hudThrottle;
	CameraMinimapFollowAircraft camerafollowMinimap;
	cubemapFollowPlane cubemapfollow;
	TGManouver tgManouver;
	Joystick3DLeft joyLeft;
	Joystick3DRight joyRight;
	private int showVideoCount;
	// The terrain stays shown on a reset that no crash preceded.
	private bool saveTrackRenderer = true;
	private HUDCamera hudcamera;
	private HUDExtra hudExtra;

	public Image Gear, flap;
	public GameObject panelControls;

	public HUDControl hudControl;
	// Use this for initialization
	void Start () {
		hudExtra = FindObjectOfType<HUDExtra>();
		joyLeft = FindObjectOfType<Joystick3DLeft>();
		joyRight = FindObjectOfType<Joystick3DRight>();
		tgManouver = FindObjectOfType<TGManouver>();
		cubemapfollow = FindObjectOfType<cubemapFollowPlane>();
		camerafollowMinimap = FindObjectOfType<CameraMinimapFollowAircraft>();
		hudThrottle = FindObjectOfType<HUDThrottle>();
		hudInfoMinimap = FindObjectOfType<HUDInfoMinimap>();
		hudControl = FindObjectOfType<HUDControl>();
		hudcamera = FindObjectOfType<HUDCamera>();
		loadaircraftOfMenu = FindObjectOfType<LoadAircraftOfMenu>();
		rewindButton = FindObjectOfType<RewindButton>();
		oldAirplane = FindObjectOfType<TGPlaneControl>().gameObject;
		// The object name must match a prefab under Resources/Aircrafts.
		AtualAirplane = (GameObject)Resources.Load("Aircrafts/" + FindObjectOfType<TGPlaneControl>().gameObject.name);
		thisButton = GetComponent<Button> ();
	}

	private GameObject terrainobj;
	public void loadInDestroy (){
		terrainobj = FindObjectOfType<TerrainScript> ().gameObject;
		saveTrackRenderer = terrainobj.GetComponent<MeshRenderer> ().enabled;
		rewindButton.Start();
		hudInfoMinimap.Start();
		hudThrottle.Start();
		cubemapfollow.Start();
		tgManouver.findAircraft();

		joyLeft.ResetJoy();
	}

	private LoadAircraftOfMenu loadaircraftOfMenu;
	private GameObject newPlane;
	private Button thisButton ;
	public void Reset(bool destroyed){

		thisButton.enabled = false;

		// A plane already reported destroyed counts as destroyed whatever the caller passed, and
		// in that case its shadow is left in place.
		if(FindObjectOfType<TGDestroyAircraft>().isDestroyed) destroyed = true;

		if (!destroyed ) { 
			if (FindObjectOfType<TGShadow> () != null) {
				DestroyImmediate (FindObjectOfType<TGShadow> ().gameObject);
			}
		} 

		CameraTower cameraTower = FindObjectOfType<CameraTower> ();
		if (cameraTower != null) {
			DestroyImmediate ( cameraTower.gameObject );
		}

		// DestroyImmediate removes these objects right away, unlike Destroy, so the
		// FindObjectOfType calls later in this method find only the new plane's components.
		DestroyImmediate(GameObject.Find("aircraftDummie"));
		DestroyImmediate(FindObjectOfType<JoystickManche>().gameObject);
		DestroyImmediate(oldAirplane);	
		TGDestroyAircraft tgda = FindObjectOfType<TGDestroyAircraft> ();
		if(tgda != null) Destroy (tgda.gameObject);
		newPlane = (GameObject)Instantiate(AtualAirplane,loadaircraftOfMenu.initpos,Quaternion.Euler(loadaircraftOfMenu.initRot));
		// Instantiate adds (Clone) to the name; this keeps the prefab's name on the new plane.
		newPlane.name = AtualAirplane.name;

		oldAirplane = newPlane;
		panelControls.SetActive(true);
		hudControl.enabled = true;
		hudControl.findAircraft ();
		FindObjectOfType<HUDBotoes>().ativarScripts();

		// Re-runs each part's Start or lookup so it binds to the new plane; RewindButton's Start
		// also clears its rewind history.
		rewindButton.Start();
		hudInfoMinimap.Start();
		hudThrottle.Start();
		camerafollowMinimap.Start();
		cubemapfollow.Start();
		tgManouver.findAircraft();
		cubemapfollow.gameObject.transform.localPosition = new Vector3 (0, -500, 0);

		if (MissionController.controlMode == MissionController.ControlMode.DefaultMode || MissionController.controlMode == MissionController.ControlMode.DefaultVariation) {
			joyLeft.ResetJoy ();
		} else if (MissionController.controlMode == MissionController.ControlMode.MirrorDefault || MissionController.controlMode == MissionController.ControlMode.MirrorDefaultVariation) {
			joyRight.ResetJoy ();
		}
		
		oldAirplane.GetComponent<TGAircraftCreator>().install();

		hudcamera.Start();
		hudExtra.Start();
		hudControl.ReassignPlane();

		AircraftInfo newAircraft = FindObjectOfType<AircraftInfo>();
		// flapBtnOnOff index 2 marks a missing gear or spoiler; otherwise gear shows index 1 and
		// flap shows index 0.
		if(newAircraft.haveGear){
			Gear.sprite = hudControl.flapBtnOnOff[1];
		}else{
			Gear.sprite = hudControl.flapBtnOnOff[2];
		}
		if(newAircraft.haveSpoiler){
			flap.sprite =hudControl.flapBtnOnOff[0];
		}else{
			flap.sprite =hudControl.flapBtnOnOff[2];
		}

		hudControl.flapIsOn = false;
		hudControl.gearIsOn = false;
		// Every fifth reset shows an interstitial: the count goes from 1 to 5, then back to 0.
		showVideoCount++;
		if(showVideoCount >=5){
			showVideoCount = 0;
			TGMediation.ShowInterstitial();
		}

		// Hides the terrain and each of its children again if loadInDestroy found it hidden; each
		// child must carry a MeshRenderer.
		if(!saveTrackRenderer){
			if (terrainobj == null) { 
				terrainobj = FindObjectOfType<TerrainScript> ().gameObject;
			}
			terrainobj.GetComponent<MeshRenderer>().enabled = false;
			for(int i = 0; i < terrainobj.transform.childCount; i++){
				terrainobj.transform.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
			}
		}
		StartCoroutine(AlignCamera());
	}

	/// <summary>
	/// Waits briefly before enabling the camera tower found at that point. A second later it sets
	/// the smoke emitter to the opposite of the HUD's smokeIsOn and re-enables the button.
	/// </summary>
	IEnumerator AlignCamera(){
		yield return new WaitForSeconds (0.01f);
		FindObjectOfType<CameraTower> ().enable ();
		yield return new WaitForSeconds (1.0f);
		FindObjectOfType<controlSmokeEmissionRate>().isActive = !FindObjectOfType<HUDControl>().smokeIsOn;
		thisButton.enabled = true ;
	}
}
