/*
 * LoadAirplaneGroups must run before Start: it reads the airplane records, sorts them by
 * menuOrder, and builds group buttons, containers and airplane buttons. Start then restores the
 * saved group and airplane through ShowGroup and SelectAirplane. Each selection goes on to
 * ButtonPlay and then to MenuContainerCities, which refreshes its missions.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The airplanes list: a button per airplane group, and per group a container made from
/// MenuController.airplanesContainerTemplate holding a button per airplane of that group. Only the
/// shown group's container is active.
/// </summary>
public class MenuContainerAirplaneGroups : MonoBehaviour
{
	public GameObject airplaneButtonTemplate;

	private MenuController menuController;
	private List<MenuButtonAirplane> airplaneButtons;
	private Dictionary<string, GameObject> groupContainers;
	private MenuButtonAirplane selectedAirplane;

	public void LoadAirplaneGroups(int leftOffsetPixels, int canvasX)
	{
		this.menuController = FindObjectOfType<MenuController>();
		this.airplaneButtons = new List<MenuButtonAirplane>();
		this.groupContainers = new Dictionary<string, GameObject>();

		List<DefinitionAirplane> airplanes = new List<DefinitionAirplane>();
		// A missing resource makes the as-cast null and throws NullReferenceException on .text.
		ObjectDefinition.LoadXmlIntoList((Resources.Load("Menu/Data/Airplanes/Airplanes") as TextAsset).text, airplanes);
		// List.Sort is not stable, so airplanes with equal menuOrder may come in any order.
		airplanes.Sort((DefinitionAirplane airplane1, DefinitionAirplane airplane2) => { return airplane1.menuOrder.CompareTo(airplane2.menuOrder); });

		RectTransform groupsContent = GetComponent<ScrollRect>().content;
		foreach (DefinitionAirplane airplane in airplanes)
		{
			GameObject container;
			// The first airplane of a group makes its button and container, so groups appear in
			// the order of their lowest menuOrder airplane.
			if (!this.groupContainers.TryGetValue(airplane.group, out container))
			{
				string group = airplane.group;
				GameObject groupButton = Place(this.menuController.airplaneGroupButtonTemplate, group, groupsContent, leftOffsetPixels);
				groupButton.GetComponentInChildren<Text>().text = group;
				// group is a fresh local in each iteration, so each button's lambda shows its own
				// group.
				groupButton.GetComponent<Button>().onClick.AddListener(() => ShowGroup(group));

				// Containers go under this object's parent, beside the groups list, not inside it.
				container = Instantiate(this.menuController.airplanesContainerTemplate);
				container.name = "Airplanes_" + group;
				container.transform.SetParent(transform.parent);
				this.groupContainers.Add(group, container);
			}

			airplane.owned = InAppManager.instance.CheckOwnsItem(airplane.name);
			// A price is fetched only for airplanes not yet owned; owned ones keep price null.
			if (!airplane.owned)
			{
				airplane.price = InAppManager.instance.GetItemPrice(airplane.name);
			}
			MenuButtonAirplane button = Place(this.airplaneButtonTemplate, airplane.name, container.GetComponent<ScrollRect>().content, leftOffsetPixels).GetComponent<MenuButtonAirplane>();
			button.Initialize(this, airplane);
			this.menuController.airplanesButtonsBundles.Add(InAppManager.GetProductBundleId(airplane.name), button);
			this.airplaneButtons.Add(button);
		}
	}

	private static GameObject Place(GameObject template, string name, RectTransform content, int leftOffsetPixels)
	{
		GameObject item = Instantiate(template);
		item.name = name;
		RectTransform rectTransform = item.GetComponent<RectTransform>();
		rectTransform.SetParent(content);
		rectTransform.localScale = Vector3.one;
		// childCount already counts the new item, so the first one sits at x 0; with a 10 pixel
		// offset and 100 pixel width, the third sits at 2 * 110 = 220.
		rectTransform.anchoredPosition = new Vector2((content.childCount - 1) * (leftOffsetPixels + rectTransform.sizeDelta.x), 0);
		return item;
	}

	// After ButtonPlay.Start, which the selection writes to.
	void Start()
	{
		string lastGroup = PlayerPrefsHelper.GetLastAirplaneGroup();
		string lastAirplane = PlayerPrefsHelper.GetLastAirplane();
		// Takes the first button whose airplane has the saved name and, when a group was saved,
		// that group too; with no match it falls back to the first button in menu order.
		// airplaneButtons[0] is evaluated up front, so an empty list throws even when a match
		// exists.
		MenuButtonAirplane button = this.airplaneButtons.Where(b => b.airplane.name == lastAirplane && (lastGroup == string.Empty || b.airplane.group == lastGroup)).DefaultIfEmpty(this.airplaneButtons[0]).First();
		ShowGroup(button.airplane.group);
		SelectAirplane(button);
	}

	public void ShowGroup(string group)
	{
		foreach (KeyValuePair<string, GameObject> groupContainer in this.groupContainers)
		{
			// Exactly one container is active for a known group; an unknown group hides them all.
			groupContainer.Value.SetActive(groupContainer.Key == group);
		}
	}

	public void SelectAirplane(MenuButtonAirplane button)
	{
		this.selectedAirplane = button;
		FindObjectOfType<ButtonPlay>().SetSelectedAirplane(button.airplane);
		// Missions refresh after the selection is stored, so GetSelectedAirplaneName called during
		// the refresh returns the new airplane.
		FindObjectOfType<MenuContainerCities>().RefreshMissions();
	}

	public string GetSelectedAirplaneGroupName()
	{
		// selectedAirplane is set only in SelectAirplane, so calling this earlier throws
		// NullReferenceException.
		return this.selectedAirplane.airplane.group;
	}

	public string GetSelectedAirplaneName()
	{
		return this.selectedAirplane.airplane.name;
	}
}
