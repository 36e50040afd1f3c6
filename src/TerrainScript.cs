using UnityEngine;

/// <summary>
/// Marks the field's ground; LoadAircraftOfMenu paints it and spawns on it.
/// </summary>
public class TerrainScript : MonoBehaviour {
}
