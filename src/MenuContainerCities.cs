/*
 * Lays out one button per entry of MenuController.citiesDefinitions side by side in the scroll
 * view's content, and registers each button with the MenuController under the city's product
 * bundle id. LoadCities has to run before Start, because only LoadCities creates the cityButtons
 * list that Start walks. Every call to SelectCity throws away the previous missions container and
 * builds a new one from the template.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The cities list: a button per city in menuOrder. The selected city's missions are laid out in a
/// missions container made from MenuController.missionsContainerTemplate.
/// </summary>
public class MenuContainerCities : MonoBehaviour
{
	private MenuController menuController;
	private List<MenuButtonCity> cityButtons;
	private MenuContainerMissions missionsContainer;
	private DefinitionCity selectedCity;
	private int leftOffsetPixels;

	public void LoadCities(int leftOffsetPixels, int canvasX)
	{
		this.menuController = FindObjectOfType<MenuController>();
		this.leftOffsetPixels = leftOffsetPixels;
		this.cityButtons = new List<MenuButtonCity>();
		RectTransform content = GetComponent<ScrollRect>().content;
		int posX = 0;

		foreach (DefinitionCity city in MenuController.citiesDefinitions)
		{
			GameObject cityObject = Instantiate(this.menuController.cityButtonTemplate);
			cityObject.name = city.name;
			RectTransform rectTransform = cityObject.GetComponent<RectTransform>();
			rectTransform.SetParent(content);
			rectTransform.localScale = Vector3.one;
			rectTransform.anchoredPosition = new Vector2(posX, 0);
			// Each button starts where the last one ended, plus the gap. With a 20 px gap and a
			// 150.4 px wide button, the next button sits 171 px further right.
			posX += leftOffsetPixels + (int)Mathf.Ceil(rectTransform.sizeDelta.x);

			MenuButtonCity button = cityObject.GetComponent<MenuButtonCity>();
			button.Initialize(this, city, InAppManager.instance.CheckOwnsItem(city.name));
			this.menuController.citiesButtonsBundles.Add(InAppManager.GetProductBundleId(city.name), button);
			this.cityButtons.Add(button);
		}
		// posX now includes one trailing gap. The content's right edge is offset by that total
		// minus the canvas width, so posX 855 with canvasX 800 gives an offset of 55 px.
		content.offsetMax = new Vector2(posX - canvasX, 0);
	}

	// After ButtonPlay.Start, which the selection writes to.
	void Start()
	{
		string lastCity = PlayerPrefsHelper.GetLastCity();
		MenuButtonCity selected = null;
		foreach (MenuButtonCity button in this.cityButtons)
		{
			// The first owned city is kept unless a later owned city matches the stored last city.
			// If the last city is not owned, the first owned city stays selected; if nothing is
			// owned, no city is selected.
			if (button.owned && (selected == null || button.city.name == lastCity))
			{
				selected = button;
			}
		}
		if (selected != null)
		{
			SelectCity(selected.city);
		}
	}

	public void SelectCity(DefinitionCity city)
	{
		this.selectedCity = city;
		if (this.missionsContainer != null)
		{
			// Destroy only takes effect at the end of the frame, so the old container is
			// deactivated first to keep it from showing beside the new one.
			this.missionsContainer.gameObject.SetActive(false);
			Destroy(this.missionsContainer.gameObject);
		}
		GameObject missionsObject = Instantiate(this.menuController.missionsContainerTemplate);
		missionsObject.transform.SetParent(transform.parent);
		this.missionsContainer = missionsObject.GetComponent<MenuContainerMissions>();
		this.missionsContainer.Initialize(Resources.Load("Menu/Data/Missions/" + city.name) as TextAsset, this.leftOffsetPixels);
	}

	/// <summary>
	/// Lays the selected city's missions out again, with the progress of the airplane now selected.
	/// </summary>
	public void RefreshMissions()
	{
		if (this.selectedCity != null)
		{
			SelectCity(this.selectedCity);
		}
	}
}
