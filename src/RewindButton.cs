/*
 * Records the plane's position and rotation in a 600-slot ring buffer while it flies, and lets the
 * player rewind and then replay that flight. Clicked freezes the plane's physics and runs time at
 * 3x while FixedUpdate steps back one slot per sample. After 10 s of game time it switches to
 * replay and steps forward to the click point, then restores the saved velocities and pauses until
 * resumeGame. Start is public so a new plane can be rebound and its history cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewindButton : MonoBehaviour {

	GameObject Airplane;
	public GameObject resetBtn,replayIconDisplay ;
	public GameObject[] setas;
	public GameObject playGame;
	public Text txtTimer;
	float timer, timerCount;
	bool isActive, isClicked;
	public Button[] DisplayHudButtons;

	Transform AirplaneTransform;
	Rigidbody PlaneRigidBody;

	Vector3[] savedRot = new Vector3[600];
	Vector3[] SavedPos = new Vector3[600];

	Vector3 SavedVelocity;
	Vector3 savedAngularVelocity;

	bool rewindStarted ;
	float timeToSave;
	int saveCount;
	int saveLastCount;
	// How many slots behind saveCount hold poses of this plane; rewind goes no further back.
	int savedSlots;
	bool replayIsOn;

	ParticleSystem particleSmoke;


	public void Start(){
		resetBtn.SetActive(true);
		replayIconDisplay.SetActive(false);
		savedSlots = 0;
		Airplane = FindObjectOfType<TGPlaneControl>().gameObject;
		AirplaneTransform = Airplane.transform;
		PlaneRigidBody = Airplane.GetComponent<Rigidbody>();
		particleSmoke = Airplane.transform.FindChild("EngineSmokeParticle").GetComponent<ParticleSystem>();
	}

	void FixedUpdate ()
	{


		// A destroyed plane leaves this null; Start rebinds to the current plane and skips this
		// step.
		if (Airplane == null) {
			Start ();
			return;
		} 
		
		timeToSave += Time.deltaTime;
		// Takes at most one sample per step once more than 0.05 s has built up. Capping savedSlots
		// at 599 keeps the rewind from reaching the slot that is about to be overwritten.
		if (timeToSave > 0.05f && !rewindStarted && !replayIsOn) {
			SavedPos [saveCount] = AirplaneTransform.position;
			savedRot [saveCount] = AirplaneTransform.eulerAngles;
			saveCount += 1;
			if (savedSlots < 599) savedSlots += 1;

			if (saveCount > 599) {
				saveCount = 0;
			}
			timeToSave = 0;

		}

		if (timeToSave > 0.05f && rewindStarted && !replayIsOn && savedSlots > 0) {

			saveCount -= 1;
			savedSlots -= 1;
			if (saveCount < 0) {
				saveCount = 599;
			}
			
			if (saveCount == saveLastCount) {
				rewindStarted = false;
			}
			AirplaneTransform.position = SavedPos [saveCount];
			AirplaneTransform.eulerAngles = savedRot [saveCount];
			timeToSave = 0;
		}

		// Replay walks forward from where the rewind stopped until it reaches the click slot, then
		// hands physics back with the velocities saved at the click.
		if (timeToSave > 0.05f && !rewindStarted && replayIsOn) {

			saveCount += 1;
			savedSlots += 1;
			if (saveCount > 599) {
				saveCount = 0;
			}
			
			if (saveCount == saveLastCount) {
				replayIsOn = false;
				PlaneRigidBody.isKinematic = false;
				particleSmoke.Play();
				particleSmoke.startLifetime = 5f;
				PlaneRigidBody.velocity = SavedVelocity;
				PlaneRigidBody.angularVelocity = savedAngularVelocity;
				playerInControl();
			}
			if(replayIsOn) {
				AirplaneTransform.position = SavedPos[saveCount];
				AirplaneTransform.eulerAngles = savedRot[saveCount];
			}
			timeToSave = 0;
		}



		// timerCount counts up during the rewind and down during the replay, and txtTimer shows
		// it. At 3x, the 10 s limit passes in about 3.3 real seconds.
		if (timerCount <= 10f && rewindStarted && !replayIsOn) {
			timerCount += Time.deltaTime;
		} else if (timerCount >= 10f && rewindStarted && !replayIsOn) {
			rewindStarted = false;
			replayIsOn = true;
			Time.timeScale = 1f;
			alternarSetas();
		} else if (timerCount >= 0f && !rewindStarted && replayIsOn) {
			timerCount -= Time.deltaTime;
		} 

		if (isActive) {
			timer += Time.deltaTime;
			txtTimer.text = ((int)timerCount).ToString () + "s";
			
			// The arrows blink on a 1.2 s cycle: one lights from 0.4 s, the other from 0.8 s, and
			// both go off after 1.2 s. Which arrow lights first depends on whether it is rewinding
			// or replaying.
			if(timer >= 0.4f && timer <= 0.8f){
				if(rewindStarted){
					setas[0].SetActive(true);
				}else if(replayIsOn){
					setas [1].SetActive (true);
				}
			}else if(timer > 0.8f && timer <= 1.2){
				if(rewindStarted){
					setas[1].SetActive(true);
				}else if(replayIsOn){
					setas [0].SetActive (true);
				}
			}else if(timer > 1.2f){
				timer = 0f;
				setas[0].SetActive(false);
				setas[1].SetActive(false);
			} 
		}
	}

	public void Clicked ()
	{
		if(!isClicked){
			for (int i = 0; i < DisplayHudButtons.Length; i++) {
				DisplayHudButtons [i].enabled = false;
			}
			isClicked = true;
			Time.timeScale = 3.0f;
			SavedVelocity = PlaneRigidBody.velocity;
			savedAngularVelocity = PlaneRigidBody.angularVelocity;
			saveLastCount = saveCount;
			rewindStarted = true; 
			PlaneRigidBody.isKinematic =true;
			particleSmoke.Stop();
			particleSmoke.startLifetime = 100f;

			timerCount = 0;
			rewindStarted = true;
			resetBtn.SetActive (false);
			replayIconDisplay.SetActive (true);
			isActive =true;
		}
	}

	/// <summary>
	/// Mirrors each arrow by negating its x scale. It runs at the switch to replay and again when
	/// control is handed back, so the arrows end as they started.
	/// </summary>
	void alternarSetas(){
		for (int i = 0; i < setas.Length; i++) {
			setas [i].transform.GetComponent<RectTransform> ().localScale = new Vector3 (setas [i].transform.GetComponent<RectTransform> ().localScale.x * -1, setas [i].transform.GetComponent<RectTransform> ().localScale.y, setas [i].transform.GetComponent<RectTransform> ().localScale.z);
		}
	}

	void playerInControl(){
		alternarSetas ();
		// Time stays frozen until resumeGame, which also re-enables the HUD buttons and allows
		// another click.
		Time.timeScale = 0f;
		playGame.SetActive (true);
		timerCount = 0;
		isActive = false;
		resetBtn.SetActive(true);
		replayIconDisplay.SetActive(false);
	}

	public void resumeGame(){
		for (int i = 0; i < DisplayHudButtons.Length; i++) {
			DisplayHudButtons [i].enabled = true;
		}
		isClicked = false;
		Time.timeScale = 1f;
		playGame.SetActive(false);
	}
}
