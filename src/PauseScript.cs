/*
 * Pause menu. Enabling it hides the mission panel and the joysticks and saves the time scale, and
 * ResumeGame undoes all three. Leaving either finishes the mission as completed, when
 * MissionController has set missionCompleted, or loads the menu through the loading scene.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	public GameObject[] joysticks;

	public GameObject leavepanel;
	private Vector2 startsize;
	/// <summary>
	/// Set by MissionController on the first full set of objectives and cleared when the landing
	/// feedback shows.
	/// </summary>
	public static bool missionCompleted;
	private AircraftInfo aircraft;
	private TGGameManager tgGameManager;
	private float TimeScaleSave;
	private Vector3 finishPoint;
	public GameObject panelMission;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		panelMission.SetActive(false);

		TimeScaleSave = Time.timeScale;
		for(int i = 0; i < joysticks.Length; i++){
			joysticks[i].SetActive(false);

		}		
		TGMediation.PauseGame();
	}
	
	public void BackToMenu(){
		Debug.Log("PauseScript BackToMenu() HideBanner");
		TGMediation.HideBanner();
		leavepanel.SetActive(true);
	}
	
	/// <summary>
	/// Both paths set the time scale back to 1, so the next scene doesn't inherit a slowed game.
	/// </summary>
	public void Yestomenu(){
		if(missionCompleted){
			   missionCompleted = false;
			   Debug.Log ("entrou 01");
			   TGGameManager tggm = FindObjectOfType<TGGameManager> ();
			   tggm.FinishMission (true, false); //chamando as telas de mission feedback
			   Time.timeScale = 1f; //Liberando o tempo para o jogo poder ser novamente jogado	
		   } else if (!missionCompleted) { 
			     Time.timeScale = 1f; 
			     Debug.Log ("entrou 02");
			     TGMediation.ResumeGame ();
			     Debug.Log ("PauseScript Yestomenu() HideBanner");
			     TGMediation.HideBanner (); 
			     LoadingScene.SceneToLoad = "MenuScene"; //chama a tela da MenuScene para ser Carregada.
			     Time.timeScale = 1f; 
			     Application.LoadLevel ("Loading");

		}
	}

	public void Notomenu(){
		leavepanel.SetActive(false);
	}

	public void ResumeGame(){
		panelMission.SetActive(true);
		TGMediation.ShowBanner();
		TGMediation.ResumeGame();
		for(int i = 0; i < joysticks.Length; i++){
			joysticks[i].SetActive(true);
			
		}
		gameObject.SetActive(false);
		leavepanel.SetActive(false);
		Time.timeScale = TimeScaleSave;
		gameObject.SetActive(false);	
	}
}
