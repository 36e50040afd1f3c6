using UnityEngine;

/// <summary>
/// Marks the root of the flying aircraft.
/// </summary>
public class TGPlaneControl : MonoBehaviour {

	public bool isTailWheel;
}
