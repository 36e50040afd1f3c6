/*
 * At start, spawns one copy of the chosen prefab, runs its TGAircraftCreator install step, then
 * places it at the world origin.
 */
using UnityEngine;

public class DebugSceneScript : MonoBehaviour {

	public GameObject prefabToInstall;

	void Start () {
		GameObject instance = (GameObject)GameObject.Instantiate(prefabToInstall);
		instance.GetComponent<TGAircraftCreator>().install();
		instance.transform.position = new Vector3(0f, 0f, 0f);
	}
	
	void Update () {
	
	}
}
