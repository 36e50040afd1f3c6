/*
 * Shows a loading screen: it hides the banner, pauses the game and audio, and darkens the screen
 * fade. It then loads the scene named in SceneToLoad asynchronously and prints its progress as a
 * whole percentage each frame.
 */
using UnityEngine;
using System;
using System.Collections;

public class LoadingScene : MonoBehaviour
{
	public TextMesh completion;

	float percent;

	public float maxXScale = 32;

	public static string SceneToLoad = string.Empty;

	public static string debugger = string.Empty;

	private static float lastPercent = 0.0f;

	IEnumerator Start()
	{
		TGMediation.HideBanner ();
		TGMediation.PauseGame ();

		ScreenFade.FullDark();
		ScreenFade.SetDepth(99);
		AudioListener.pause = true;

		GC.Collect();
		lastPercent = 0.0f;
		AsyncOperation async = Application.LoadLevelAsync(LoadingScene.SceneToLoad);
		
		while (!async.isDone)
		{
			// The shown progress never drops below the previous frame's value.
			percent = (async.progress < lastPercent) ? lastPercent : async.progress;

			completion.text = " " + (int) (percent * 100) + " %";
			lastPercent = percent;
			yield return null;
		}
		yield return async;
	}
}
