// Stand-in for UnityEngine.LayerMask (Unity is not available here): the project's layer names.
namespace UnityEngine {
	public struct LayerMask {
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Aircraft" };

		public static int NameToLayer (string layerName) {
			return string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(names, layerName);
		}
	}
}
