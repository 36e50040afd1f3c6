/*
 * Initialize records the button's starting x position, reads the saved status of this mission for
 * the airplane MenuController reports as selected, and draws the button. UnlockMission only turns
 * Locked into Unlocked; any other status stays as it is. UpdateView chooses sprite, label and lock
 * overlay from the status alone.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A mission of the selected city's missions list: shows its number, done, landed or locked for
/// the selected airplane. A tap on one that is not locked selects it.
/// </summary>
public class MenuButtonMission : MonoBehaviour
{
	[HideInInspector]
	public MissionStatus missionStatus;
	[HideInInspector]
	public float originalXPosition;
	[HideInInspector]
	public RectTransform myTransform;
	[HideInInspector]
	public string missionName;

	public Image image;
	public Text label;

	private MenuContainerMissions container;
	private int index;
	private DefinitionMission mission;
	private MenuController menuController;
	private GameObject lockedImage;

	public void Initialize(MenuContainerMissions container, int index, DefinitionMission mission)
	{
		this.container = container;
		this.index = index;
		this.mission = mission;
		this.missionName = mission.name;
		this.myTransform = GetComponent<RectTransform>();
		// Read before anything else moves the button, so it keeps the laid-out position.
		this.originalXPosition = this.myTransform.anchoredPosition.x;
		this.menuController = FindObjectOfType<MenuController>();
		this.missionStatus = PlayerPrefsHelper.GetMissionStatus(this.menuController.GetSelectedAirplaneName(), this.missionName);
		this.UpdateView();
	}

	public void UnlockMission()
	{
		if (this.missionStatus == MissionStatus.Locked)
		{
			this.missionStatus = MissionStatus.Unlocked;
			this.UpdateView();
		}
	}

	public void CheckVisibleAndAdjust()
	{
		// Visibility is decided by the container from this button's index in the list.
		gameObject.SetActive(this.container.IsItemVisible(this.index));
	}

	public void SetSelected(bool selected)
	{
		// Selected buttons grow to 1.2 in x and y; z stays 1.
		this.myTransform.localScale = selected ? new Vector3(1.2f, 1.2f, 1) : Vector3.one;
	}

	public void OnClick()
	{
		if (this.missionStatus != MissionStatus.Locked)
		{
			this.container.SelectMission(this.mission);
		}
	}

	private void UpdateView()
	{
		// The number is the second '_' part of the name: "Mission_03_city" gives "03"; a name
		// without '_' throws IndexOutOfRangeException.
		string number = this.missionName.Split('_')[1];
		if (this.missionStatus == MissionStatus.Completed)
		{
			this.image.sprite = this.menuController.doneMissionSprite;
			this.label.text = number + " done";
		}
		else if (this.missionStatus == MissionStatus.LandCompleted)
		{
			this.image.sprite = this.menuController.landDoneMissionSprite;
			this.label.text = number + " landed";
		}
		else
		{
			// Locked and Unlocked both take the sprite at this button's index, so
			// missionNumberSprites needs an entry for every list position.
			this.image.sprite = this.menuController.missionNumberSprites[this.index];
			this.label.text = (this.missionStatus == MissionStatus.Locked) ? number + " locked" : number;
		}

		// The overlay is instantiated on the first draw only; later draws just show or hide it.
		if (this.lockedImage == null)
		{
			this.lockedImage = Instantiate(this.menuController.lockedImagePrefab);
			this.lockedImage.transform.SetParent(transform);
		}
		this.lockedImage.SetActive(this.missionStatus == MissionStatus.Locked);
	}
}
