/*
 * Tracks the current mission's objectives, each shown as a row with a label, a done/required count
 * and a star, and scatters target prefabs for objectives with ids of 10 or more. Start copies
 * TGGameManager.currentMission into the row arrays and builds the rows; targets that are hit
 * report through colliderComplete and CheckMissionIsCompleted. The first time every row is full, a
 * panel slows the game and offers to land. BtnTryToLand swaps the list for a single landing
 * objective, and filling that one sends the result to TGGameManager.FinishMission.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionController : MonoBehaviour {
	//variables for description Board
	public GameObject panelDescription;
	public Texture[] panelDescriptionImgs;
	public GameObject panelDescriptionBtn;
	public enum ControlMode{
		DefaultMode,DefaultVariation, MirrorDefault, MirrorDefaultVariation
	}

	/// <summary>
	/// Static and shared across the scene; ResetAirplane reads it to choose which joystick to reset
	/// after it spawns a new plane.
	/// </summary>
	public static ControlMode controlMode = ControlMode.DefaultMode;

	//variables for panel Mission
	public GameObject manouverText;
	public GameObject[] manouverDisplay;
	public Text[] manouverName;
	public Text[] manouverTime;
	public Sprite[] starCompletedImg;
	public GameObject[] starCompletedBtn;
	public GameObject[] manouverPrefs;
	public GameObject MissionCompleteFeedback, MissionCompletePanel;
	public GameObject fireWorkParticle;

	/// <summary>
	/// Set once the list has become the landing objective; from then on a full set counts as a
	/// landing.
	/// </summary>
	public bool manouversCompleteds;
	/// <summary>
	/// Set on the first full set, so further hits before BtnTryToLand don't open the completion
	/// panel again.
	/// </summary>
	public bool missionCompleted;

	public GameObject  MissionCompleteIsLanded;

	/// <summary>
	/// Time scale that was in effect before the completion panel slowed the game to 0.1;
	/// BtnTryToLand restores it.
	/// </summary>
	private float auxTimeScale;
	private float helpTimeScale;

	private TGGameManager tggm;
	private bool isLanded;

	/// <summary>
	/// Row i of every UI array stands for objective i, so those arrays need at least as many
	/// entries as the mission has objectives.
	/// </summary>
	public void loadMission(){
		idMission = new int[TGGameManager.currentMission.missionTypes.Count];
		xTime = new int[idMission.Length];
		
		for(int i =0; i < idMission.Length; i++){
			idMission[i] = (int)TGGameManager.currentMission.missionTypes[i];
			xTime[i] = TGGameManager.currentMission.missionQuantity[i];
		}

	}

	private int[] idMission;
	private int[] xTime ;
	/// <summary>
	/// Holds progress for five rows, the most it can track.
	/// </summary>
	private int[] xCompleted = new int[5];

	// Use this for initialization
	void Start () {
		tggm = FindObjectOfType<TGGameManager>();
		// Hides every row first; MissionGenerate then shows only the rows in use.
		Time.timeScale = 1.0f;
		for(int i = 0; i < manouverDisplay.Length;i++){
			manouverDisplay[i].SetActive(false);
		}
		loadMission();
		MissionGenerate ();
		TGMediation.ShowBanner();
	}

	/// <summary>
	/// Rows with id 0 stay hidden. Ids of 10 or more spawn xTime copies of prefab id − 10: for
	/// example, id 12 with a count of 3 spawns three of manouverPrefs[2].
	/// </summary>
	public void MissionGenerate (){
		for(int i =0; i < idMission.Length; i++){
			if( idMission[i] > 0){
				manouverDisplay[i].SetActive(true);
				starCompletedBtn[i].GetComponent<Image>().sprite = starCompletedImg[0];
				manouverName[i].text = missionDescription(idMission[i]);
				manouverTime[i].text = xCompleted[i] + "/" + xTime[i].ToString();
				if(idMission[i] >= 10){
					for(int j =0; j < xTime[i]; j ++){
						int posX, posY, posZ;
						posX = 0;
						posY = 0;
						posZ = 0;
							
						// Integer Random.Range leaves out its upper bound, so x falls in 1000–1499
						// and z in -200–499.
						posX = Random.Range(1000,1500);
						// Poles and goals stay at ground level (y = 0); the others are lifted to
						// between 150 and 350.
						if(idMission[i] != (int)Missions.Pole && idMission[i] != (int)Missions.Goal)posY = Random.Range(150,350);
						posZ = Random.Range(-200,500);
						GameObject target = Instantiate(manouverPrefs[idMission[i] -10],new Vector3(posX,posY,posZ),Quaternion.Euler(0,0,0)) as GameObject;
						target.transform.Rotate(0, Random.Range(0.0f,180.0f), 0);		
					}
				}
			}
		}
	}

	public void colliderComplete(string name){
		TGPlaneControl TGPC = FindObjectOfType<TGPlaneControl>();
		GameObject manobra = (GameObject)Instantiate(manouverText,TGPC.transform.position,TGPC.transform.rotation);
		manobra.transform.Translate(Vector3.forward * 500);
		manobra.GetComponent<ManouverTextManager>().setTexto(name);
		manobra.transform.GetChild(0).GetComponent<ManouverTextManager>().setTexto(name);
		// The cast applies to the distance before the integer division by 40. At 1000 units from
		// the origin the font grows 25 times; under 40 units the factor is 0.
		manobra.GetComponent<TextMesh>().fontSize *= (int)Vector3.Distance(TGPC.transform.position,Vector3.zero) / 40;
		manobra.transform.GetChild(0).GetComponent<TextMesh>().fontSize *= (int)Vector3.Distance(TGPC.transform.position,Vector3.zero)/40;

	}

	/// <summary>
	/// Credits one count to each matching row, never past its required count. misCom counts full
	/// rows and can reach the row count only at the last row. After ManouversCompleted, rows 1 and
	/// up are 0/0, so they already count as full and one landing completes the set.
	/// </summary>
	public void CheckMissionIsCompleted(int id){
		int misCom = 0;
		for(int i = 0; i < idMission.Length; i++){
			if(idMission[i] == id){
				if(xCompleted[i] < xTime[i]) xCompleted[i]++;

				manouverTime[i].text = xCompleted[i].ToString() + "/" + xTime[i].ToString();
				if(xCompleted[i] >= xTime[i]){
					starCompletedBtn[i].GetComponent<Image>().sprite = starCompletedImg[1];
				}
			}
			if(xCompleted[i] >= xTime[i]){
				misCom++;
				if(misCom >= idMission.Length){
					// Only the first full set of manoeuvres opens the panel; once the landing list is
					// active, a full set means the plane has landed.
					if(!manouversCompleteds && !missionCompleted){
						missionCompleted = true;
						MissionCompleted();
						// Makes PauseScript's leave path finish the mission as completed instead
						// of just loading the menu.
						PauseScript.missionCompleted = true;
					}else if(manouversCompleteds){
						isLanded = true;
						// The landing feedback shows after this 1.5 s plus the 1 s wait inside
						// CompleteFeedback.
						Invoke("MissionCompleted",1.5f);
					}
				}
			}

		}
	}

	public void BtnTryToLand(){
		Time.timeScale = auxTimeScale;
		MissionCompletePanel.SetActive(false);
		Invoke("ManouversCompleted",1.0f);
	}

	public void BtnGoToMenu(){
		tggm.FinishMission(true, isLanded);
	}

	void MissionCompleted(){
		StartCoroutine(CompleteFeedback());
	}

	IEnumerator CompleteFeedback(){
		yield return new WaitForSeconds (1.0f);
		MissionCompleteFeedback.SetActive (false);
		MissionCompleteIsLanded.SetActive (false);

		MissionCompletePanel.SetActive (true);

		if(!isLanded){
			MissionCompleteFeedback.SetActive(true);
			iTween.ScaleTo(MissionCompleteFeedback,iTween.Hash("Scale",new Vector3(1,1,1),"time",.3f,"easeType",iTween.EaseType.spring));
		}else if(isLanded){
			PauseScript.missionCompleted = false;
			MissionCompleteIsLanded.SetActive(true);
			iTween.ScaleTo(MissionCompleteIsLanded,iTween.Hash("Scale",new Vector3(1,1,1),"time",.3f,"easeType",iTween.EaseType.spring));
		}
		yield return new WaitForSeconds (.3f);
		// After the 0.3 s scale-in the game drops to a tenth of normal speed. A landing restores
		// full speed, waits 3 s and leaves with landed set.
		auxTimeScale = Time.timeScale;
		Time.timeScale = 0.1f;
		if(isLanded){
			Time.timeScale = 1.0f;
			yield return new WaitForSeconds (3.0f);
			BtnGoToMenu();
		}

	}

	/// <summary>
	/// Row 0 is reused as one landing objective that needs a single completion; every other row is
	/// zeroed, so it stays hidden.
	/// </summary>
	public void ManouversCompleted(){
		Debug.Log("ALL MISSIONS ARE COMPLETED");
		for(int i = 0; i < idMission.Length; i++){
			manouverDisplay[i].SetActive(false);
			xTime[i] = 0;
			xCompleted[i] = 0;
			idMission[i] = 0;
		}
		manouversCompleteds = true;
		idMission[0] = (int)Missions.Landing;
		xTime[0] = 1;
		MissionGenerate();
	}

	/// <summary>
	/// Unknown ids log an error and return a placeholder label.
	/// </summary>
	string missionDescription(int id){
		string desc = string.Empty;
		if(id == (int)Missions.Loop) desc = "Loop";
		else if(id == (int)Missions.OutsideLoop) desc = "Outside Loop";
		else if(id == (int)Missions.BarrelRoll) desc = "Barrel Roll";
		else if(id == (int)Missions.AileronRoll) desc = "Aileron Roll";

		else if(id == (int)Missions.HalfCuban) desc = "Half Cuban";
		else if(id == (int)Missions.CubanEight) desc = "Cuban Eight";
		else if(id == (int)Missions.Immelmann) desc = "Immelmann";
		else if(id == (int)Missions.Landing) desc = "Land the aircraft";

		else if(id == (int)Missions.Pole) desc = "Pass from behind Pole";
		else if(id == (int)Missions.Ring) desc = "Ring";
		else if(id == (int)Missions.Balloon) desc = "Balloon";
		else if(id == (int)Missions.Goal) desc = "Goal";
		else {
			Debug.LogError("Mission not found ! " + id);
			desc = "error 404";
		}
		return desc;
	}

	public void BtnHelp(int btn){
		helpTimeScale = Time.timeScale;
		Time.timeScale = 0;
		panelDescription.SetActive(true);
		// The image index is the row's id minus one, so id 3 shows panelDescriptionImgs[2].
		panelDescriptionBtn.GetComponent<RawImage>().texture = panelDescriptionImgs[idMission[btn] -1];
	}

	public void BtnClose(){
		Time.timeScale = helpTimeScale;
		panelDescription.SetActive(false);
	}
}
