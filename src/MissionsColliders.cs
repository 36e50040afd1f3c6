/*
 * Each target handles its own trigger according to its tag: a balloon reacts when something enters
 * it, and a square, ring or pole when something leaves it. The target then destroys itself, shows
 * a floating message and credits one count to its objective; a square counts as a Goal.
 */
using UnityEngine;

public class MissionsColliders : MonoBehaviour {

	private MissionController mc;
	// Use this for initialization
	void Start () {
		mc = FindObjectOfType<MissionController>();
	}
	
	void OnTriggerEnter(Collider other){
		if(this.gameObject.tag == "balloon") {
			Destroy(this.gameObject);	
			mc.colliderComplete("BALLOON \nDESTROYED");
			mc.CheckMissionIsCompleted((int)Missions.Balloon);
		}
	}

	void OnTriggerExit(Collider other){
		if(this.gameObject.tag == "square"){			
			Destroy(this.gameObject);
			mc.colliderComplete("GOAL \nPASSED");
			mc.CheckMissionIsCompleted((int)Missions.Goal);
		}else if(this.gameObject.tag == "ring") {
			Destroy(this.gameObject);
			mc.colliderComplete("RING \nPASSED");
			mc.CheckMissionIsCompleted((int)Missions.Ring);
		}else if(this.gameObject.tag == "pole"){
			Destroy(this.gameObject);
			mc.colliderComplete("POLE \nPASSED");
			mc.CheckMissionIsCompleted((int)Missions.Pole);
		}
	}
}
