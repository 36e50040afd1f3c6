using UnityEngine;

namespace Player
{
	/// <summary>
	/// Small makers that the scene builders share.
	/// </summary>
	public static class SceneParts
	{
		public static GameObject Child(GameObject parent, string name)
		{
			GameObject o = new GameObject(name);
			o.transform.SetParent(parent.transform);
			return o;
		}

		public static T Named<T>(T asset, string name) where T : Object
		{
			asset.name = name;
			return asset;
		}
	}
}
