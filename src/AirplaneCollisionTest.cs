/*
 * Destroys the aircraft when its trigger touches anything other than a finish zone while the
 * aircraft is pitched or rolled past a limit.
 */
using UnityEngine;

public class AirplaneCollisionTest : MonoBehaviour {

	private Transform myTransform;
	private TGDestroyAircraft destroyAircraft;

	// Use this for initialization
	void Start () {
		myTransform = GetComponent<Transform>();
		destroyAircraft = FindObjectOfType<TGDestroyAircraft>();
		GetComponent<MeshCollider>().isTrigger = true;
	}

	void OnTriggerEnter(Collider other){
		if(destroyAircraft.isDestroyed)
			return;
		if(other.gameObject.GetComponent<FinishMissionCollider>()!= null){
			return;
		}
		// Euler angles lie in 0–360, so 15 < x < 345 means more than 15 degrees of pitch in either
		// direction; x = 350 (10 degrees down) passes.
		if(myTransform.rotation.eulerAngles.x > 15f && myTransform.rotation.eulerAngles.x < (360 - 15f) ){
			destroyAircraft.DestroyAirplane();
		}else if(myTransform.rotation.eulerAngles.z > 30f && myTransform.rotation.eulerAngles.z < (360-30f)){
			destroyAircraft.DestroyAirplane();
		}
		return;
	}

}
