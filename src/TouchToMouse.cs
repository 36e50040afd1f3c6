using UnityEngine;

public class TouchToMouse : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Each touch that begins sends OnMouseDown to whatever the mouse-position ray hits.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		foreach (Touch t in Input.touches){
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)){
				if(t.phase == TouchPhase.Began){
					hit.transform.gameObject.SendMessage("OnMouseDown");
				}
			}
		}
	
	}
}
