using UnityEngine;

namespace Player
{
	/// <summary>
	/// Scene "Loading": the LoadingScene script with the TextMesh that shows the progress.
	/// </summary>
	public static class LoadingSceneBuilder
	{
		public static void Register()
		{
			Engine.RegisterScene("Loading", () => {
				LoadingScene loading = new GameObject("LoadingScene").AddComponent<LoadingScene>();
				loading.completion = SceneParts.Child(loading.gameObject, "Completion").AddComponent<TextMesh>();
			});
		}
	}
}
