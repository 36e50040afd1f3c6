/*
 * Does for the right on-screen stick what Joystick3DLeft does for the left: one finger claimed
 * inside the collider's bounds tilts the model and writes static flight inputs. In the default
 * modes it supplies elevator (JoyY) and one horizontal value. In the mirror modes its vertical
 * axis drives Joystick3DLeft.JoyThrottle instead, so the two classes swap roles and write into
 * each other's fields.
 */
using UnityEngine;
using Garrario;


public class Joystick3DRight : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private	Camera ortoCam;
	private GameObject childJoytick;
	private Vector3 tempVector;
	/// <summary>
	/// Horizontal input in -1..1. Joystick3DLeft writes it instead in DefaultVariation and
	/// MirrorDefault.
	/// </summary>
	public static float JoyX = 0;
	/// <summary>
	/// Vertical input in -1..1, with -1 at the top of the box. Joystick3DLeft writes it instead in
	/// the mirror modes.
	/// </summary>
	public static float JoyY;
	public static bool Down;
	private Vector3 tempMousePosition;
	private float top, bottom, left, right;
	private Vector3 mousePos;
	private Vector2 relativeMousePos;

	private int monitoringTouch;

	void Start ()
	{
		monitoringTouch = -1;
		ortoCam = GameObject.Find("CameraJoystick").GetComponent<Camera>();
		childJoytick = transform.FindChild("Object002").gameObject;
		
		top = transform.position.y + GetComponent<BoxCollider>().bounds.extents.y;
		bottom = transform.position.y - GetComponent<BoxCollider>().bounds.extents.y;
		left = transform.position.x - GetComponent<BoxCollider>().bounds.extents.x;
		right = transform.position.x + GetComponent<BoxCollider>().bounds.extents.x;

		// Sets the rest pose only in the mirror modes, where this stick is the throttle.
		if(MissionController.controlMode == MissionController.ControlMode.MirrorDefault  || MissionController.controlMode == MissionController.ControlMode.MirrorDefaultVariation)
		{
			tempVector = new Vector3(30,180, 0);
			transform.eulerAngles = tempVector;
		}

	}

	/// <summary>
	/// Zeroes the throttle in Joystick3DLeft because that class holds it in every mode. Acts only
	/// in the mirror modes.
	/// </summary>
	public void ResetJoy ()
	{
		if(MissionController.controlMode == MissionController.ControlMode.MirrorDefault || MissionController.controlMode == MissionController.ControlMode.MirrorDefaultVariation)
		{
		tempVector = new Vector3(30,180, 0);
		transform.eulerAngles = tempVector;
		Joystick3DLeft.JoyThrottle = 0;
		}
	}
	
	void Update()
	{
		if(monitoringTouch == -1)
		{
			for(int i =0; i < Input.touchCount ; i++)
			{
				Touch toque = Input.GetTouch(i);
				
				
				mousePos = ortoCam.ScreenToWorldPoint(toque.position);
				
				
				// A touch is claimed only in the frame it begins and only inside the box, and at
				// most one is claimed per frame.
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
			for(int i =0; i < Input.touchCount ; i++)
			{
				// Follows the finger by fingerId, since a touch's index in the list can change
				// between frames.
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
	/// In the default modes this stick is the elevator, so its vertical tilt and JoyY recenter. In
	/// the mirror modes it is the throttle, so only the horizontal twist and its value reset.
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
				tempVector = transform.localEulerAngles;
				tempVector.x = 0;
				transform.localEulerAngles = tempVector;
				JoyX = 0;
				JoyY = 0;
			}
		else if(MissionController.controlMode == MissionController.ControlMode.DefaultVariation)
		{
			tempVector = childJoytick.transform.localEulerAngles;
			tempVector.y = 0;
			childJoytick.transform.localEulerAngles = tempVector;
			tempVector = transform.localEulerAngles;
			tempVector.x = 0;
			transform.localEulerAngles = tempVector;
			JoyY = 0;
			Joystick3DLeft.Joyrudder = 0;
		}
		else if(MissionController.controlMode == MissionController.ControlMode.MirrorDefault){
			tempVector = childJoytick.transform.localEulerAngles;
			tempVector.y = 0;
			childJoytick.transform.localEulerAngles = tempVector;
			Joystick3DLeft.Joyrudder = 0;
		}
		else if(MissionController.controlMode == MissionController.ControlMode.MirrorDefaultVariation){
			tempVector = childJoytick.transform.localEulerAngles;
			tempVector.y = 0;
			childJoytick.transform.localEulerAngles = tempVector;
			 JoyX =0;
		}
	}
	
	/// <summary>
	/// Uses the same mapping as Joystick3DLeft.TouchDragged. For example, a touch at the top edge
	/// and horizontal center gives ratios (0.5, 1), tilt x = -30 degrees and horizontal output 0.
	/// The vertical output is JoyY = (1-0.5)*-2 = -1 in the default modes, or JoyThrottle = 1 in
	/// the mirror modes.
	/// </summary>
	void TouchDragged(Vector2 touchPosition)
	{
		mousePos = ortoCam.ScreenToWorldPoint(touchPosition);
		
		mousePos.x = Mathf.Clamp(mousePos.x, left, right);
		mousePos.y = Mathf.Clamp(mousePos.y, bottom, top);
		
		relativeMousePos.x = (mousePos.x - left)/( right - left);
		relativeMousePos.y = (mousePos.y - bottom)/( top-bottom );
		
		tempVector = transform.eulerAngles;

		tempVector.x = ((relativeMousePos.y - 0.5f)*-60);
		transform.eulerAngles = tempVector;
		
		if(MissionController.controlMode == MissionController.ControlMode.DefaultMode || MissionController.controlMode == MissionController.ControlMode.DefaultVariation)
			JoyY = ( (relativeMousePos.y - 0.5f) * -2);
		else if(MissionController.controlMode == MissionController.ControlMode.MirrorDefault || MissionController.controlMode == MissionController.ControlMode.MirrorDefaultVariation)
		{
			Joystick3DLeft.JoyThrottle = relativeMousePos.y;
		}

		
		tempVector = childJoytick.transform.localEulerAngles;
		tempVector.y = ((relativeMousePos.x - 0.5f)*-60);
		childJoytick.transform.localEulerAngles = tempVector;

		// The horizontal value goes to JoyX in DefaultMode and MirrorDefaultVariation, and to
		// Joystick3DLeft.Joyrudder otherwise.
		if(MissionController.controlMode == MissionController.ControlMode.DefaultMode || MissionController.controlMode == MissionController.ControlMode.MirrorDefaultVariation)
			JoyX = (relativeMousePos.x - 0.5f) * 2;
		else if(MissionController.controlMode == MissionController.ControlMode.DefaultVariation || MissionController.controlMode == MissionController.ControlMode.MirrorDefault)
			Joystick3DLeft.Joyrudder = (relativeMousePos.x - 0.5f) * 2;

	}
}
