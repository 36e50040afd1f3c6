/*
 * Builds the flight scene from the saved settings and the current mission. Awake maps the saved
 * Control number to a control mode, clears static joystick values left from earlier play, and
 * reads the scene key from the mission name. That key selects a skybox prefab, a spawn pose,
 * cubemapOffset and a stage index for the ground material. The chosen aircraft prefab is then
 * spawned and the aircraft scripts installed, and the camera button comes back one second later.
 */
using UnityEngine;
using System;
using Garrario;
using CnControls;
using UnityEngine.UI;

public class LoadAircraftOfMenu : MonoBehaviour {

	GameObject aircraft;
	GameObject cubemap;
	public Vector3 initpos;
	public Vector3 initRot;
	TerrainScript terrain;
	public Material[] groundMats;
	public static float scale;
	public float cubemapOffset;
	public Button CameraButton;
	public HUDControl hudControl;
	int stage;

	int Control;

	void Awake(){

		Time.timeScale = 1.0f;



		CameraButton.enabled = false;

		// PlayerPrefs returns 0 when the key was never saved.
		scale = PlayerPrefs.GetFloat("scale");

		Control = PlayerPrefs.GetInt("Control");

		// Control values outside 0..3 leave the control mode unchanged.
		if(Control ==0)
			MissionController.controlMode = MissionController.ControlMode.MirrorDefaultVariation;
		else if(Control ==1)
			MissionController.controlMode = MissionController.ControlMode.DefaultMode;
		else if(Control ==2)
			MissionController.controlMode = MissionController.ControlMode.MirrorDefault;
		else if(Control==3)
			MissionController.controlMode = MissionController.ControlMode.DefaultVariation;

		// Static fields outlive scene loads, so values from a previous flight would otherwise
		// carry over.
		Joystick3DLeft.Joyrudder = 0;
		Joystick3DLeft.JoyThrottle = 0;
		Joystick3DLeft.Down = false;
		Joystick3DRight.JoyX = 0;
		Joystick3DRight.JoyY = 0;
		Joystick3DRight.Down = false;

		HUDCamera.idCamera = 0;

		terrain = FindObjectOfType<TerrainScript>();
		initpos = new Vector3(terrain.transform.position.x,terrain.transform.position.y + 0.5f,terrain.transform.position.z);
		initRot = new Vector3(-7,terrain.transform.eulerAngles.y,0);

		// The mission name needs at least three underscore-separated parts, and the third one is
		// the scene key.
		string[] s = TGGameManager.currentMission.name.Split('_');

		cubemap = (GameObject)Resources.Load ("SkyboxPrefabs/" + s[2]);
		Instantiate(cubemap, new Vector3(0, -500, 0), Quaternion.identity);
		// A key that matches none of these keeps the spawn 0.5 above the terrain and stage 0,
		// which selects the first ground material.
		if(s[2] == "bargteheide")
		{
			initpos = new Vector3(-23,-0.1f,63);
			initRot = new Vector3(0,70,0);
			cubemapOffset = 42;
			stage = 0;
		}
		else if(s[2] == "elfarobeach")
		{
			initpos = new Vector3(-61,-0.1f,-22);
			initRot = new Vector3(0,94,0);
			cubemapOffset = 60;
			stage = 1;
		}
		else if(s[2] == "foggyfield")
		{
			initpos = new Vector3(6.5f,-0.1f,48f);
			initRot = new Vector3(0,180,0);
			cubemapOffset = 42;
			stage = 2;
		}
		else if(s[2] == "gaushornermoor")
		{
			initpos = new Vector3(-52f,-0.1f,39);
			initRot = new Vector3(0,350,0);
			cubemapOffset = 35;
			stage = 3;
		}
		else if(s[2] == "golfcourse")
		{
			initpos = new Vector3(0.5f,-0.1f,15);
			initRot = new Vector3(0,180,0);
			cubemapOffset = 180f;
			stage = 4;
		}
		else if(s[2] == "heringsdorfairport")
		{
			initpos = new Vector3(3f,-0.1f,24);
			initRot = new Vector3(0,90,0);
			cubemapOffset = -66;
			stage = 5;
		}
		else if(s[2] == "luebeckairport")
		{
			initpos = new Vector3(-40f,-0.1f,32);
			initRot = new Vector3(0,76,0);
			cubemapOffset = 98;
			stage = 6;
		}
		else if(s[2] == "schollhall")
		{
			initpos = new Vector3(90,-0.1f,72);
			initRot = new Vector3(0,270,0);
			cubemapOffset = 117;
			stage = 7;
		}
		else if(s[2] == "sportplaza")
		{
			initpos = new Vector3(41,-0.1f,-29);
			initRot = new Vector3(0,90,0);
			cubemapOffset = 60;
			stage = 8;
		}
		else if(s[2] == "stpeter")
		{
			initpos = new Vector3(41,-0.1f,-54);
			initRot = new Vector3(0,90,0);
			cubemapOffset = 66;
			stage =9;
		}
		else if(s[2] == "summerpark")
		{
			initpos = new Vector3(-42,-0.1f,54);
			initRot = new Vector3(0,90,0);
			cubemapOffset = 40;
			stage = 10;
		}
		else if(s[2] == "tellingstedt")
		{
			initpos = new Vector3(96,-0.1f,93);
			initRot = new Vector3(0,270,0);
			cubemapOffset = 13;
			stage = 11;
		}
		else if(s[2] == "wiesbeischiphorst")
		{
			initpos = new Vector3(-70,-0.1f,21);
			initRot = new Vector3(0,90,0);
			cubemapOffset = 4;
			stage = 12;
		}
		else if(s[2] == "winterpark")
		{
			initpos = new Vector3(49,-0.1f,72);
			initRot = new Vector3(0,90,0);
			cubemapOffset = 36;
			stage = 13;
		}
	
		terrain.GetComponent<MeshRenderer>().material = groundMats[stage];
		// Each child of the terrain gets the same ground material as the terrain itself.
		for(int i = 0; i < terrain.transform.childCount; i++)
		{
			terrain.transform.GetChild(i).GetComponent<MeshRenderer>().material = groundMats[stage];
		}


		
		aircraft = (GameObject)Resources.Load ("Aircrafts/" + AircraftsPrefab.selectedAircraft);
		GameObject temp =(GameObject) Instantiate(aircraft, initpos, Quaternion.Euler(initRot));
		// Drops the "(Clone)" suffix that Instantiate adds, so the instance carries the prefab's
		// name.
		temp.name = aircraft.name;
		
		// Runs only after the aircraft instance exists in the scene.
		FindObjectOfType<TGAircraftCreator>().install();
		FindObjectOfType<HUDBotoes>().ativarScripts();

		// The method is invoked by name, so renaming EnableButtonCamera would silently stop the
		// call.
		Invoke("EnableButtonCamera",1);

		

	}

	void EnableButtonCamera()
	{
		CameraButton.enabled = true;
	}

	/// <summary>
	/// Re-enables the HUD whenever something else disables it, at most one frame later.
	/// </summary>
	void Update()
	{
		if(!hudControl.enabled)
			hudControl.enabled =true;
	}



	
}
