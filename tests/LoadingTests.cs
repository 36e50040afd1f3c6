/*
 * Checks the Loading scene's percentage label and scene switch, and the ScreenFade darken,
 * callback and clear sequence, by recording values frame by frame. Recorder and FadeTarget are
 * test components that write into lists the tests read afterwards. The static fade and target
 * fields are filled by MakeFade, which each fade test calls first.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The loading screen and the fade overlay.
/// </summary>
public class LoadingTests
{
	/// <summary>
	/// Shared by Recorder and the test, and cleared after Loading is loaded, so it holds only the
	/// frames recorded once Recorder is added.
	/// </summary>
	static readonly List<string> shown = new List<string>();

	public class Recorder : MonoBehaviour
	{
		void LateUpdate()
		{
			// Reads the label in LateUpdate, after the frame's Update calls, so each entry is what
			// that frame shows.
			shown.Add(GetComponent<LoadingScene>().completion.text);
		}
	}

	[Fact]
	public void LoadingShowsRisingPercentThenRunsTheNamedScene()
	{
		TestWorld.Start();
		Engine.RegisterScene("Next", () => new GameObject("NextRoot"));
		LoadingScene.SceneToLoad = "Next";
		Application.LoadLevel("Loading");
		shown.Clear();
		Object.FindObjectOfType<LoadingScene>().gameObject.AddComponent<Recorder>();
		Engine.Run(1);

		Assert.NotNull(GameObject.Find("NextRoot"));
		Assert.Null(Object.FindObjectOfType<LoadingScene>());
		Assert.Equal(" 100 %", shown[shown.Count - 1]);
		// Entries from index 1 on must have the form " N %" and be larger than the one before, so
		// no frame repeats or drops a value.
		for (int i = 1; i < shown.Count; i++)
		{
			Assert.Matches("^ [0-9]+ %$", shown[i]);
			Assert.True(int.Parse(shown[i].Trim(' ', '%')) > int.Parse(shown[i - 1].Trim(' ', '%')));
		}
	}

	public class FadeTarget : MonoBehaviour
	{
		public List<float> calledAt = new List<float>();
		public ScreenFade fade;

		/// <summary>
		/// ScreenFade calls this by name, and it records the overlay alpha at the moment of the
		/// call.
		/// </summary>
		void Dark()
		{
			calledAt.Add(fade.currentGUITexture.color.a);
		}
	}

	static ScreenFade fade;
	static FadeTarget target;

	static void MakeFade()
	{
		TestWorld.Start("MenuScene");
		fade = Object.FindObjectOfType<ScreenFade>();
		target = new GameObject("Target").AddComponent<FadeTarget>();
		target.fade = fade;
	}

	static List<float> Alphas(int frames)
	{
		List<float> alphas = new List<float>();
		for (int i = 0; i < frames; i++)
		{
			Engine.Step();
			alphas.Add(fade.currentGUITexture.color.a);
		}
		return alphas;
	}

	[Fact]
	public void FadeDarkensCallsTheTargetOnceThenClears()
	{
		MakeFade();
		// Dark must be called once, at alpha 1 or more. Alpha first reaches 1 after frame index 3,
		// and 30 frames end clear. A fade with no target must clear too.
		ScreenFade.Fade(target.gameObject, "Dark");
		List<float> alphas = Alphas(30);

		Assert.Single(target.calledAt);
		Assert.True(target.calledAt[0] >= 1);
		Assert.True(alphas.IndexOf(1) > 3);
		Assert.Equal(0, alphas[alphas.Count - 1]);

		ScreenFade.Fade(null, null);
		Assert.Equal(0, Alphas(30)[29]);
	}

	[Fact]
	public void FullDarkAndFadeOut()
	{
		MakeFade();
		// FullDark makes the overlay opaque white at once. FadeOut then calls the target
		// immediately at alpha 1 and clears within 10 frames without calling it again.
		ScreenFade.FullDark();
		Assert.Equal(Color.white, fade.currentGUITexture.color);

		ScreenFade.FadeOut(target.gameObject, "Dark");
		Assert.Equal(new List<float> { 1 }, target.calledAt);
		List<float> alphas = Alphas(10);
		Assert.True(alphas[0] < 1 && alphas[0] > 0);
		Assert.Equal(0, alphas[alphas.Count - 1]);
		Assert.Single(target.calledAt);
	}

	[Fact]
	public void TheMenuBuiltAgainWithItsFadeKeepsOneFade()
	{
		MakeFade();
		// The rebuilt menu brings its own ScreenFade, but after one frame the first instance is
		// still the only one.
		Engine.RegisterScene("MenuAgain", () =>
			new GameObject("ScreenFade").AddComponent<ScreenFade>().currentGUITexture = new GameObject("Texture").AddComponent<GUITexture>());
		Application.LoadLevel("MenuAgain");
		Engine.Step();
		Assert.Same(fade, Object.FindObjectOfType<ScreenFade>());
		Assert.Single(Object.FindObjectsOfType<ScreenFade>());
	}
}
