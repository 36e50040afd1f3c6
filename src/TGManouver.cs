/*
 * findAircraft binds to the current TGPlaneControl and resets every sum, taking the aircraft's
 * present height as the ground, so calling it again starts the count over. Each fixed step adds
 * the rotation made since the previous step and checks the figure thresholds. After any report,
 * Report zeroes the sums.
 */
using UnityEngine;

/// <summary>
/// Watches the current aircraft each fixed step and reports finished manoeuvres and the landing
/// to MissionController.CheckMissionIsCompleted. Pitch and roll are summed about the aircraft's
/// own axes since the last report.
/// </summary>
public class TGManouver : MonoBehaviour {

	const float flyingHeight = 10f;
	const float groundTolerance = 1f;
	const float stillSpeed = 1f;

	Transform aircraft;
	MissionController missionController;
	Quaternion lastRotation;
	Vector3 lastPosition;
	float groundHeight;
	bool hasFlown;
	float pitch, roll, rollAtHalfTurn;
	bool halfTurnUp, lastWasHalfCuban;

	void Start () {
		missionController = FindObjectOfType<MissionController>();
		findAircraft();
	}

	public void findAircraft(){
		aircraft = FindObjectOfType<TGPlaneControl>().transform;
		lastRotation = aircraft.rotation;
		lastPosition = aircraft.position;
		groundHeight = aircraft.position.y;
		hasFlown = false;
		pitch = roll = 0;
		halfTurnUp = false;
	}

	void FixedUpdate () {
		if(aircraft == null) return;
		// The step's turn is measured in the aircraft's own frame. DeltaAngle maps 0..360 onto
		// -180..180, so a reading of 350 degrees counts as -10.
		Vector3 turn = (Quaternion.Inverse(lastRotation) * aircraft.rotation).eulerAngles;
		lastRotation = aircraft.rotation;
		// A positive turn about the local x axis lowers the nose.
		pitch -= Mathf.DeltaAngle(0, turn.x);
		roll += Mathf.DeltaAngle(0, turn.z);
		float speed = Vector3.Distance(aircraft.position, lastPosition) / Time.deltaTime;
		lastPosition = aircraft.position;

		if(!halfTurnUp && pitch >= 180){
			halfTurnUp = true;
			rollAtHalfTurn = roll;
		}
		// At most one figure is reported per step, in this order. With roll at 360, a pitch under
		// 90 gives an aileron roll, while a pitch of 120 gives a barrel roll. A half roll after
		// pitching past 180 counts as an Immelmann below 225 and as a half Cuban from 225 up.
		if(pitch >= 360) Report(Missions.Loop);
		else if(pitch <= -360) Report(Missions.OutsideLoop);
		else if(Mathf.Abs(roll) >= 360) Report(Mathf.Abs(pitch) < 90 ? Missions.AileronRoll : Missions.BarrelRoll);
		else if(halfTurnUp && Mathf.Abs(roll - rollAtHalfTurn) >= 180) Report(pitch < 225 ? Missions.Immelmann : Missions.HalfCuban);

		if(aircraft.position.y > groundHeight + flyingHeight){
			hasFlown = true;
		}else if(hasFlown && aircraft.position.y <= groundHeight + groundTolerance && speed < stillSpeed){
			hasFlown = false;
			Report(Missions.Landing);
		}
	}

	void Report(Missions done){
		// A half Cuban directly after another reports a Cuban eight after the second one, and the
		// pair then resets. Any other figure or a landing in between breaks the pair.
		bool cubanEight = done == Missions.HalfCuban && lastWasHalfCuban;
		lastWasHalfCuban = done == Missions.HalfCuban && !cubanEight;
		pitch = roll = 0;
		halfTurnUp = false;
		missionController.CheckMissionIsCompleted((int)done);
		if(cubanEight) missionController.CheckMissionIsCompleted((int)Missions.CubanEight);
	}
}
