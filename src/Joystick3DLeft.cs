/*
 * Turns one finger held on the left on-screen stick into tilt of the stick model and into flight
 * inputs kept in static fields. Update claims a touch that begins inside the collider's bounds,
 * follows it by fingerId while it drags, and lets it go when it ends or is cancelled.
 * MissionController.controlMode decides which statics each axis feeds, and some of those live in
 * Joystick3DRight, so the two sticks together fill one shared set of values that JoystickManche
 * reads.
 */
using UnityEngine;
using Garrario;


public class Joystick3DLeft : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private	Camera ortoCam;
	private GameObject childJoytick;
	private Vector3 tempVector;
	/// <summary>
	/// Runs from 0 at the bottom of the box to 1 at the top. In the mirror modes Joystick3DRight
	/// writes it instead, and it keeps its value on release.
	/// </summary>
	public static float JoyThrottle = 0;
	public static float Joyrudder;
	public static bool Down;
	/// <summary>
	/// World-space x/y box of the collider, fixed once in Start; moving the stick later does not
	/// update it.
	/// </summary>
	private float top, bottom, left, right;
	private Vector3 mousePos;
	private Vector2 relativeMousePos;

	/// <summary>
	/// fingerId of the finger driving the stick, or -1 when no finger is held.
	/// </summary>
	private int monitoringTouch;

	/// <summary>
	/// Acts only in the modes where this stick is the throttle. There it restores the rest pose and
	/// zeroes JoyThrottle.
	/// </summary>
	public void ResetJoy ()
	{
		if(MissionController.controlMode == MissionController.ControlMode.DefaultMode || MissionController.controlMode == MissionController.ControlMode.DefaultVariation)
		{
		tempVector = new Vector3(30,180, 0);
		transform.eulerAngles = tempVector;
		JoyThrottle = 0;
		}
	}
	
	void Start ()
	{
		monitoringTouch = -1;
		relativeMousePos = Vector2.zero;
		ortoCam = GameObject.Find("CameraJoystick").GetComponent<Camera>();
		childJoytick = transform.FindChild("Object002").gameObject;
		
		top = transform.position.y + GetComponent<BoxCollider>().bounds.extents.y;
		bottom = transform.position.y - GetComponent<BoxCollider>().bounds.extents.y;
		left = transform.position.x - GetComponent<BoxCollider>().bounds.extents.x;
		right = transform.position.x + GetComponent<BoxCollider>().bounds.extents.x;


		if(MissionController.controlMode == MissionController.ControlMode.DefaultMode || MissionController.controlMode == MissionController.ControlMode.DefaultVariation)
		{
		tempVector = new Vector3(30,180, 0);
		transform.eulerAngles = tempVector;
		}


	}
	
	void Update()
	{
		

		// A touch is claimed only in the frame it begins, and only if it begins inside the bounds.
		// A finger that slides in from outside is ignored, and the first match wins.
		if(monitoringTouch == -1)
		{
			for(int i =0; i < Input.touchCount ; i++)
			{
				Touch toque = Input.GetTouch(i);


				mousePos = ortoCam.ScreenToWorldPoint(toque.position);


if(mousePos.x >= left && mousePos.x <= right && mousePos.y >= bottom && mousePos.y <= top && toque.phase == TouchPhase.Began)
				{
					monitoringTouch = toque.fingerId;
					TouchPressed();
					break;
				}
				
			}
		}
		else
		{
			// The tracked touch is looked up by fingerId because its index can change between
			// frames. If it is missing, nothing happens this frame.
			for(int i =0; i < Input.touchCount ; i++)
			{
				if(Input.GetTouch(i).fingerId == monitoringTouch)
				{
					if(Input.GetTouch(i).phase == TouchPhase.Canceled || Input.GetTouch(i).phase == TouchPhase.Ended)
						TouchReleased();
					else 
						TouchDragged(Input.GetTouch(i).position);
					break;
				}
			}
		}


	}



	void TouchPressed()
	{
		Down = true;
	}
	
	/// <summary>
	/// Recenters only the axes that spring back. In the default modes the vertical tilt and the
	/// throttle stay where they were. In the mirror modes this stick is the elevator, so its tilt
	/// and JoyY return to zero.
	/// </summary>
	void TouchReleased()
	{
		monitoringTouch = -1;
		Down = false;

		// tinha que fazer os dois elementos juntores voltar ao centro quando solta

		if(MissionController.controlMode == MissionController.ControlMode.DefaultMode)
			{
				tempVector = childJoytick.transform.localEulerAngles;
				tempVector.y = 0;
				childJoytick.transform.localEulerAngles = tempVector;
				Joyrudder = 0;
			}
		else if(MissionController.controlMode == MissionController.ControlMode.DefaultVariation)
		{
			tempVector = childJoytick.transform.localEulerAngles;
			tempVector.y = 0;
			childJoytick.transform.localEulerAngles = tempVector;
			Joystick3DRight.JoyX = 0;
		}
		else if(MissionController.controlMode == MissionController.ControlMode.MirrorDefault){
			tempVector = childJoytick.transform.localEulerAngles;
			tempVector.y = 0;
			childJoytick.transform.localEulerAngles = tempVector;
			tempVector = transform.localEulerAngles;
			tempVector.x = 0;
			transform.localEulerAngles = tempVector;
			Joystick3DRight.JoyY = 0;
			Joystick3DRight.JoyX = 0;
		}
		else if(MissionController.controlMode == MissionController.ControlMode.MirrorDefaultVariation){
			tempVector = childJoytick.transform.localEulerAngles;
			tempVector.y = 0;
			childJoytick.transform.localEulerAngles = tempVector;
			tempVector = transform.localEulerAngles;
			tempVector.x = 0;
			transform.localEulerAngles = tempVector;
			Joyrudder = 0;
			Joystick3DRight.JoyY = 0;
		}
	}
	
	/// <summary>
	/// Maps the clamped point to 0..1 on each axis. For example, a touch at 75% of the width and
	/// 25% of the height gives tilt x = (0.25-0.5)*-60 = 15 degrees and child y = -15 degrees. The
	/// horizontal output is 0.5, and the vertical output is JoyThrottle 0.25 or JoyY 0.5, depending
	/// on the mode.
	/// </summary>
	void TouchDragged(Vector2 touchPosition)
	{
		mousePos = ortoCam.ScreenToWorldPoint(touchPosition);
		
		// Clamping keeps both ratios within 0..1 once the finger leaves the box, so the outputs
		// saturate at the edge.
		mousePos.x = Mathf.Clamp(mousePos.x, left, right);
		mousePos.y = Mathf.Clamp(mousePos.y, bottom, top);

		relativeMousePos.x = (mousePos.x - left)/( right - left);
		relativeMousePos.y = (mousePos.y - bottom)/( top-bottom );
		
		tempVector = transform.eulerAngles;
		
		tempVector.x = ((relativeMousePos.y-0.5f)*-60);
		transform.eulerAngles = tempVector;

		if(MissionController.controlMode == MissionController.ControlMode.DefaultMode || MissionController.controlMode == MissionController.ControlMode.DefaultVariation)
			JoyThrottle = relativeMousePos.y;
		else if(MissionController.controlMode == MissionController.ControlMode.MirrorDefault || MissionController.controlMode == MissionController.ControlMode.MirrorDefaultVariation)
		{
			Joystick3DRight.JoyY = ( (relativeMousePos.y - 0.5f) * -2);
		}

		
		
		tempVector = childJoytick.transform.localEulerAngles;
		tempVector.y = ((relativeMousePos.x-0.5f)*-60);
		childJoytick.transform.localEulerAngles = tempVector;

		// The horizontal value goes to Joyrudder in DefaultMode and MirrorDefaultVariation, and to
		// Joystick3DRight.JoyX otherwise.
		if(MissionController.controlMode == MissionController.ControlMode.DefaultMode || MissionController.controlMode == MissionController.ControlMode.MirrorDefaultVariation)
			 Joyrudder = (relativeMousePos.x - 0.5f) * 2;
		else if(MissionController.controlMode == MissionController.ControlMode.DefaultVariation || MissionController.controlMode == MissionController.ControlMode.MirrorDefault)
			Joystick3DRight.JoyX = (relativeMousePos.x - 0.5f) * 2;
		

	}
}
