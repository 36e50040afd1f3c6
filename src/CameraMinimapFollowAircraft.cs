/*
 * Keeps a minimap camera on the line from the main game camera to the aircraft's centre-of-gravity
 * pivot, at a fixed distance from the pivot. Start chooses that distance and lines the camera's
 * viewport up with a UI background. LateUpdate re-aims the camera each frame.
 */
using UnityEngine;

public class CameraMinimapFollowAircraft : MonoBehaviour {

	TGAircraftCreator tgAircraftCreator;
	float distance = 0;
	GameCamera gameCamera;
	Transform cgPlane;
	public RectTransform miniCameraBG;

	public Camera cameraJoystick;

	// Use this for initialization
	public void Start () {
		gameCamera = FindObjectOfType<GameCamera> ();
		tgAircraftCreator = FindObjectOfType<TGAircraftCreator> ();
		cgPlane = GameObject.Find ("[PIVOT_CENTER_OF_GRAVITY]").transform;

		// A larger axis distance gets a smaller factor: 20 gives 24, while 10 gives 16.
		if( tgAircraftCreator.eixoDistancia > 15f ){ distance = tgAircraftCreator.eixoDistancia*1.2f; }
		else{ distance = tgAircraftCreator.eixoDistancia*1.6f; }

		Camera cam = GetComponent<Camera>();
		cam.nearClipPlane = 0.01f;
		Invoke("SetNear",0.01f);

		Vector2 screenPoint =  cameraJoystick.WorldToScreenPoint( miniCameraBG.position);

		Rect rect = cam.pixelRect;
		rect.x = screenPoint.x-rect.width/2;
		rect.y = screenPoint.y-rect.height/2;
		cam.pixelRect = rect;

		rect = cam.rect;
		rect.height =  miniCameraBG.GetComponent<RectTransform>().sizeDelta.y/1536.0f - 0.03f;
		cam.rect = rect;

		Debug.Log (miniCameraBG.GetComponent<RectTransform>().rect);
		Debug.Log (miniCameraBG.GetComponent<RectTransform>().sizeDelta);

	}

	void SetNear(){
		GetComponent<Camera>().nearClipPlane = 0.3f;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if( cgPlane != null ){
			transform.position = gameCamera.transform.position;
			transform.LookAt(cgPlane);
			// Moving forward by the camera-to-pivot gap minus distance leaves the camera exactly
			// distance from the pivot: a gap of 50 with distance 24 moves it 26 units.
			transform.Translate(0,0, Vector3.Distance(cgPlane.position,gameCamera.transform.position)-distance, Space.Self );
		}
	}
}
