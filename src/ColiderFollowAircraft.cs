using UnityEngine;

public class ColiderFollowAircraft : MonoBehaviour {

	public GameObject objeto;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Copies the world pose each frame; does nothing while objeto is unset or destroyed.
		if( objeto != null){
			transform.position = objeto.transform.position;
			transform.rotation = objeto.transform.rotation;
		}
	}
}
