using UnityEngine;

 

public class CalibrationManager : MonoBehaviour {

	static Vector3 accel;
	static Vector3 prev;

	static Matrix4x4 calibrationMatrix;
	public static Vector3 accelerationSnapshot; 

	static float kFilterFactor = 0.5f;  //Increase slightly if accelerometer input device lags behind Update

	void Start () {
	}
	
	/// <summary>
	/// Treats the current smoothed reading as "down"; FixedAcceleration then rotates later readings
	/// so this pose maps onto (0,0,-1).
	/// </summary>
	public static void Calibrate() {
		accelerationSnapshot = accel;

		Quaternion rotateQuaternion =
			Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), accelerationSnapshot);
		//create identity matrix ... rotate our matrix to match up with down vec
		Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1.0f, 1.0f, 1.0f));
		//get the inverse of the matrix
		calibrationMatrix = matrix.inverse;
	}
	
	public static Vector3 FixedAcceleration() {
		Vector3 acc = calibrationMatrix.MultiplyVector(accel);
		return acc;
	}
	
	void FixedUpdate() {
		// Exponential smoothing of the unit reading: with factor 0.5, a reading of (0,0,-1) after
		// prev (0,-1,0) gives (0,-0.5,-0.5), which is not unit length.
		accel = Input.acceleration.normalized * kFilterFactor + (1 - kFilterFactor) * prev;
		prev = accel;
	}
}
