/*
 * Destroys its own GameObject TimeToDestroy seconds (default 1) after Start.
 */
using UnityEngine;

public class DestroyAfterSeconds : MonoBehaviour {

    public float TimeToDestroy = 1f;
	
	void Start () {
        Destroy(gameObject, TimeToDestroy);
    }
	
}
