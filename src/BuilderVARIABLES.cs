/*
 * Constant names of model parts, grouped as control surfaces, flaps and engines; collider, pivot
 * and wheel names; camera, cabin and special meshes; lights; cockpit instruments; and cockpit
 * controls. No code in these files reads them, so changing a value only changes which part name a
 * lookup elsewhere expects.
 */
namespace Thetis.USIM {

	/// <summary>
	/// Names of the model parts TGConstructor looks for. "_X" is the part number (0, 1, ...);
	/// names in brackets mark parts whose brackets the constructor strips.
	/// </summary>
	public class BuilderVARIABLES {

		/// <summary>
		/// The surface names pair with AirplaneController's arrays (aileronsLeft, elevatorsRight,
		/// rudders, spoilersLeft and so on); the flap and engine names have no array there.
		/// </summary>
		public const string AILERON_LEFT = "AILERON_LEFT_X";
		public const string AILERON_RIGHT = "AILERON_RIGHT_X";
		public const string ELEVATOR_LEFT = "ELEVATOR_LEFT_X";
		public const string ELEVATOR_RIGHT = "ELEVATOR_RIGHT_X";
		public const string RUDDER = "RUDDER_X";
		public const string SPOILER_LEFT = "SPOILER_LEFT_X";
		public const string SPOILER_RIGHT = "SPOILER_RIGHT_X";
		public const string FLAPS_LEFT = "FLAPS_LEFT_X";
		public const string FLAPS_RIGHT = "FLAPS_RIGHT_X";
		public const string ENGINE_LEFT = "ENGINE_LEFT_X";
		public const string ENGINE_RIGHT = "ENGINE_RIGHT_X";

		public const string AIRCRAFT_COLLIDER = "[COLLIDER]";
		public const string PIVOT_CENTER_OF_GRAVITY = "[PIVOT_CENTER_OF_GRAVITY]";
		public const string USIM_WHEEL_PIVOT_FRONT = "[USIM_WHEEL_PIVOT_FRONT]";
		/// <summary>
		/// WHEEL and WHEEL_red differ only in letter case, so they stay distinct only where names
		/// are compared case-sensitively.
		/// </summary>
		public const string WHEEL = "WHEEL";
		public const string WHEEL_red = "Wheel";
		public const string WHEEL_MAIN_FRONT = "WHEEL_MAIN_FRONT";
		public const string WHEEL_MAIN_LEFT = "WHEEL_MAIN_LEFT";
		public const string WHEEL_MAIN_RIGHT = "WHEEL_MAIN_RIGHT";

		public const string CAMERA_PILOT_HEAD = "CAMERA_PILOT_HEAD";
		/// <summary>
		/// CABINE and CABINE_LOW pair with CameraCockpit's cabine and cabineLow fields.
		/// </summary>
		public const string CABINE = "CABINE";
		public const string CABINE_LOW = "CABINE_LOW";
		public const string GLASS = "GLASS";
		public const string CROMO = "CROMO";
		public const string MESH_REMOVE = "MESH_REMOVE";

		public const string LIGHT_GREEN = "LIGHT_GREEN";
		public const string LIGHT_RED = "LIGHT_RED";
		public const string LIGHT_WHITE = "LIGHT_WHITE";
		public const string LIGHT_BLINK = "LIGHT_BLINK";
		public const string LIGHT_FAROL = "LIGHT_FAROL";
		public const string LIGHT_TRANSPONDER = "LIGHT_TRANSPONDER";

		/// <summary>
		/// Instrument names share a prefix per family: BOEING, CSA or LEARJET.
		/// </summary>
		public const string BOEING_ALT_SPEED = "BOEING_ALT_SPEED";
		public const string BOEING_COMPASS = "BOEING_COMPASS";
		public const string BOEING_DIGITAL = "BOEING_DIGITAL";
		public const string BOEING_ENGINE = "BOEING_ENGINE";
		public const string BOEING_RADIO = "BOEING_RADIO";
		public const string CSA_ALTIMETER = "CSA_ALTIMETER";
		public const string CSA_COMPASS = "CSA_COMPASS";
		public const string CSA_COMPASS_MINI = "CSA_COMPASS_MINI";
		public const string CSA_INC = "CSA_INC";
		public const string CSA_ROLL = "CSA_ROLL";
		public const string CSA_SPEED = "CSA_SPEED";
		public const string CSA_VERTICAL = "CSA_VERTICAL";
		public const string LEARJET_ALT_SPEED = "LEARJET_ALT_SPEED";
		public const string LEARJET_GPS_ENGINE = "LEARJET_GPS_ENGINE";

		/// <summary>
		/// JOYSTICK_BASE and JOYSTICK_TURN pair with JoystickCockpit's joystickBase and
		/// joystickTurn, and each LEVER name pairs with a LeverCockpit subclass: LEVERThrottle,
		/// LEVERSpeedBreak, LEVERFlap and LEVERGear.
		/// </summary>
		public const string JOYSTICK_BASE = "JOYSTICK_BASE";
		public const string JOYSTICK_TURN = "JOYSTICK_TURN";
		public const string LEVER_THROTTLE = "LEVER_THROTTLE";
		public const string LEVER_SPEED_BREAK = "LEVER_SPEED_BREAK";
		public const string LEVER_FLAP = "LEVER_FLAP";
		public const string LEVER_GEAR = "LEVER_GEAR";
	}
}
