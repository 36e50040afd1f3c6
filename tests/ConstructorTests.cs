/*
 * Starts DebugScene and checks one built airplane to see how its parts are wired into the
 * components that use them. The control surfaces reach AirplaneController, the camera rig follows
 * the pivot and the pilot-head marker, lights and sounds reach TGAircraftCreator, and wheel and
 * size reach AircraftInfo. The COLLIDERS object follows the plane. Every check finds objects by
 * the names the configuration gives them, so renaming a part there breaks the matching assertion.
 */
using Garrario;
using Thetis.USIM;
using UnityEngine;
using Xunit;

/// <summary>
/// Scene "DebugScene": TGConstructor builds the sample airplane from its configuration file and DebugSceneScript
/// installs it.
/// </summary>
public class ConstructorTests
{
	/// <summary>
	/// Turns the parts into their names, so a whole array can be compared in order with one
	/// assertion.
	/// </summary>
	static string[] Names(GameObject[] parts)
	{
		return System.Array.ConvertAll(parts, p => p.name);
	}

	[Fact]
	public void DebugSceneInstallsTheAirplaneBuiltFromTheConfiguration()
	{
		TestWorld.Start("DebugScene");
		GameObject plane = Object.FindObjectOfType<TGPlaneControl>().gameObject;
		TGAircraftCreator creator = plane.GetComponent<TGAircraftCreator>();
		GameObject pivot = GameObject.Find("[PIVOT_CENTER_OF_GRAVITY]");

		AirplaneController controller = plane.GetComponent<AirplaneController>();
		Assert.Equal(new[] { "AILERON_LEFT_0" }, Names(controller.aileronsLeft));
		Assert.Equal(new[] { "ELEVATOR_RIGHT_0" }, Names(controller.elevatorsRight));
		Assert.Equal(new[] { "RUDDER_0" }, Names(controller.rudders));
		Assert.Empty(controller.spoilersLeft);
		Assert.NotNull(plane.GetComponent<TGAutoPilot>());

		Transform cameras = plane.GetComponent<TGEnginesManager>().cameras.transform;
		Assert.Equal(GameObject.Find("CAMERA_PILOT_HEAD").transform.position, cameras.FindChild("Cockpit").position);
		Assert.Equal(pivot.transform, cameras.FindChild("Orbit").GetComponent<TGMouseOrbit>().target);
		// The expected distance is the aircraft size checked below, 15, times 1.25, which gives
		// 18.75.
		Assert.Equal(15 * 1.25f, cameras.FindChild("Orbit").GetComponent<TGMouseOrbit>().distance);
		Assert.Equal("CABINE_LOW", cameras.FindChild("Cockpit").GetComponent<CameraCockpit>().cabineLow.name);
		Assert.Equal(plane, cameras.FindChild("FlyBy").GetComponent<CameraFlyBy>().aircraft);

		Assert.Equal(new[] { "LIGHT_RED", "LIGHT_GREEN", "LIGHT_WHITE" }, Names(creator.lights.ToArray()));
		Assert.Equal("Sound_stage1", creator.soundStage1.name);
		Assert.Equal("Sound_seatbelt", creator.soundSeatBelt.name);

		AircraftInfo info = plane.GetComponent<AircraftInfo>();
		Assert.Equal(15, info.aircraftSize);
		Assert.Equal("WHEEL_MAIN_LEFT", info.posWheelLeft.name);

		GameObject colliders = GameObject.Find("COLLIDERS");
		Assert.Equal(plane, colliders.GetComponent<ColiderFollowAircraft>().objeto);
		Assert.Equal(2, colliders.transform.childCount);
		Assert.Equal("FuselageCOLLIDER", colliders.transform.GetChild(0).name);
		// The fuselage collider keeps a MeshRenderer with no material, and the second collider
		// child is on the Aircraft layer.
		Assert.Null(colliders.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial);
		Assert.Equal(LayerMask.NameToLayer("Aircraft"), colliders.transform.GetChild(1).gameObject.layer);
	}
}
