using UnityEngine;

public class RemoveAudioListerFromScene : MonoBehaviour {

	private bool alreadyRemoved;

	public bool remove = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns off the first AudioListener found, once only; it keeps searching every frame until
		// one exists.
		if(remove){
		if (alreadyRemoved)
			return;

		AudioListener findAudioListener = FindObjectOfType<AudioListener>();
		if(findAudioListener != null){
			findAudioListener.enabled = false;
			alreadyRemoved = true;
		}
		}
	}
}
