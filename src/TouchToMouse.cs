using UnityEngine;

public class TouchToMouse : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Each touch that begins sends OnMouseDown to whatever the ray through that touch hits.
		foreach (Touch t in Input.touches){
			Ray ray = Camera.main.ScreenPointToRay(t.position);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
				if(t.phase == TouchPhase.Began){
					hit.transform.gameObject.SendMessage("OnMouseDown");
				}
			}
		}
	
	}
}
