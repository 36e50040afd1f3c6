/*
 * Each physics step gathers stick input, scales it, clamps it to ±1 and zeroes values below 0.01.
 * The result goes to the AirplaneController, unless the autopilot is on, in which case the
 * autopilot's values go through instead. The airplane is looked up on the first step, so inputs
 * are applied from the second step on.
 */
using UnityEngine;
using Garrario;

public class JoystickManche : MonoBehaviour
{
	private float manualX;
	private float manualY;
	private float manualZ;
	public static float rudderButton = 0f;
    /// <summary>
    /// These are the clamp limit and the dead zone; for example, an input of 0.005 becomes 0.
    /// </summary>
    private float max =  1.0f;
	private float min = 0.01f;
	public static bool usingAccelerometer = true;



	public static Vector2 axis = Vector2.zero;

	private AirplaneController airplaneController;

	private TGAutoPilot autoPilot;

	Vector3 accel = Vector3.zero;

	void Start ()
	{
		gameObject.AddComponent<CalibrationManager>();
	}

	void FixedUpdate()
	{
		if (airplaneController == null)
		{

			airplaneController = FindObjectOfType<AirplaneController>();
			autoPilot = airplaneController.GetComponent<TGAutoPilot>();

		}
		else
		{
			// Mobile and unlisted platforms use the touch sticks, while the Windows10 and macOS
			// families use input axes.
			if(DevicePlatform.IsMobile())
				controllerManche();
			else if (PublishSettingsController.publishingPlatform.platformFamily == PublishingPlatform.PlatformFamily.Windows10 || PublishSettingsController.publishingPlatform.platformFamily == PublishingPlatform.PlatformFamily.AppleMacOSX)
				controllerSetas();
			else
				controllerManche();

			manualX = Mathf.Clamp(manualX, -max, max);
			manualY = Mathf.Clamp(manualY, -max, max);
			manualZ = Mathf.Clamp(manualZ, -max, max);

			manualX = Mathf.Abs(manualX) < min ? 0 : manualX;
			manualY = Mathf.Abs(manualY) < min ? 0 : manualY;
			manualZ = Mathf.Abs(manualZ) < min ? 0 : manualZ;
			if(HUDAutoPilot.autoPilotOn)
			{
				airplaneController.inputAileron = autoPilot.autoInput.x;
				airplaneController.inputElevator = autoPilot.autoInput.y;
				airplaneController.inputRudder = autoPilot.autoInput.z;
			}
			else
			{
                airplaneController.inputAileron = manualX;
                airplaneController.inputElevator = manualY;
                airplaneController.inputRudder = manualZ;
			}

		}
	}


	void controllerAccelerometer()
    {
		accel = (CalibrationManager.FixedAcceleration() * Time.deltaTime * 40);
		manualX = accel.x * 5f;
		manualY = -accel.y * 5f;

		axis.x = manualX;
		axis.y = manualY;
	}


	/// <summary>
	/// Elevator gets five times the gain of aileron. JoyY of 0.3 gives 1.5, which is clamped to 1,
	/// so full elevator is reached at 20% of stick travel. Rudder is halved.
	/// </summary>
	void controllerManche()
	{
		float aceleracao = 0.5f;

		manualX = Joystick3DRight.JoyX * aceleracao * 2;
		manualY = Joystick3DRight.JoyY * aceleracao * 10;
		manualZ = Joystick3DLeft.Joyrudder * aceleracao;
	}

	void controllerSetas()
	{
		usingAccelerometer = false;

		bool movido = false;

		// Reads axes named aileron, elevator and rudder, which must exist in the project's input
		// settings.
		manualX = Input.GetAxis("aileron");
		manualY = Input.GetAxis("elevator");
		manualZ = Input.GetAxis("rudder");
			
		axis.x = manualX;
		axis.y = manualY;

		if(manualX != 0)
			movido = true;
		if(manualY != 0)
			movido = true;
		if(manualZ != 0)
			movido = true;

		if(movido)
		{
		}
	}
}
