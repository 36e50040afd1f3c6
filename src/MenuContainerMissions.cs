/*
 * Builds a horizontal, scrolling row of mission buttons from XML sorted by menuOrder, and tracks
 * which one is selected. Initialize must run first, because it fills the mission list and button
 * array that OnDrag, IsItemVisible and SelectMission read. OnDrag asks every button to recheck its
 * visibility. IsItemVisible tests one button's scrolled span against the canvas width.
 * SelectMission clears the old highlight by name, highlights the new one and hands the mission to
 * the play button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class MenuContainerMissions : MonoBehaviour
{
	private List<DefinitionMission> missions;
	public GameObject missionTemplate;

	private MenuButtonMission[] missionButtons;

	private float itemPositionLeft;
	private float itemPositionRight;
	private RectTransform contentRectTransform;
	private string selectedMissionName;

	private int leftOffsetPixels;

	private ButtonPlay buttonPlay;
	private MenuController menuController;

	public void Initialize(TextAsset missionsXML, int leftOffsetPixels)
	{
		this.menuController = GameObject.FindObjectOfType<MenuController>();
		this.buttonPlay = GameObject.FindObjectOfType<ButtonPlay>();

		this.leftOffsetPixels = leftOffsetPixels;

		this.missions = new List<DefinitionMission>();
		this.selectedMissionName = string.Empty;

		ObjectDefinition.LoadXmlIntoList(missionsXML.text, this.missions);
		this.missions.Sort((DefinitionMission mission1, DefinitionMission mission2) => { return mission1.menuOrder.CompareTo(mission2.menuOrder); });

		int posX = 0;

		this.contentRectTransform = this.GetComponent<ScrollRect>().content;

		List<MenuButtonMission> missionButtonsList = new List<MenuButtonMission>();
		RectTransform rectTransform = null;

		int lastUnlockedLevel = 0;
		for (int i = 0; i < this.missions.Count; i++)
		{
			GameObject missionObject = GameObject.Instantiate(this.missionTemplate);
			missionButtonsList.Add(missionObject.GetComponent<MenuButtonMission>());

			missionObject.name = "Mission_" + this.missions[i].name;
			missionObject.transform.SetParent(this.contentRectTransform);

			rectTransform = missionObject.GetComponent<RectTransform>();
			rectTransform.localScale = Vector3.one;
			rectTransform.anchoredPosition = new Vector2(posX, 0);

			// Each button starts its rounded-up width plus leftOffsetPixels after the previous
			// one; with width 400 and offset -78, buttons sit 322 apart and overlap.
			posX += this.leftOffsetPixels + (int)Mathf.Ceil(rectTransform.sizeDelta.x);

			missionButtonsList[missionButtonsList.Count - 1].Initialize(this, missionButtonsList.Count - 1, this.missions[i]);

			// The result is the first Unlocked index above 0, or 0 if there is none; a match at
			// index 0 leaves the value at 0, so later matches still overwrite it.
			if ((missionButtonsList[missionButtonsList.Count - 1].missionStatus == MissionStatus.Unlocked) && (lastUnlockedLevel == 0))
			{
				lastUnlockedLevel = i;
			}
		}

		// The first mission is unlocked whatever its stored status; an empty mission list throws
		// here.
		missionButtonsList[0].UnlockMission();

		// Adds one more slot to the row length and subtracts canvasX, which sets how far the
		// content extends past the canvas width.
		posX += (int)Mathf.Ceil(rectTransform.sizeDelta.x) + this.leftOffsetPixels - this.menuController.canvasX;

		this.contentRectTransform.offsetMax = new Vector2(posX, 0);

		this.missionButtons = missionButtonsList.ToArray();
		// Runs the visibility check once so buttons are adjusted before any drag.
		this.OnDrag();

		SelectMission(this.missions[lastUnlockedLevel]);

		// Aims to put the chosen mission about one and a half slots from the left; for index 4,
		// width 400 and offset -78: 2.5*400 + 2.5*-78 = 805.
		float firstUnlockedMissionPosition = ((lastUnlockedLevel - 1.5f) * rectTransform.sizeDelta.x) + ((lastUnlockedLevel - 1.5f) * this.leftOffsetPixels);

		if (firstUnlockedMissionPosition > 0)
		{
			firstUnlockedMissionPosition = Mathf.Clamp(firstUnlockedMissionPosition, 0, this.contentRectTransform.offsetMax.x);
			ScrollRect scrollRect = this.GetComponent<ScrollRect>();
			// Normalized against the content's offsetMax.x; for small indexes the value is not
			// positive, and the scroll position is left unchanged.
			scrollRect.horizontalNormalizedPosition = firstUnlockedMissionPosition / scrollRect.content.offsetMax.x;
		}
	}

	public void OnDrag()
	{
		for (int i = 0; i < this.missionButtons.Length; i++)
		{
			this.missionButtons[i].CheckVisibleAndAdjust();
		}
	}

	public bool IsItemVisible(int index)
	{
		this.itemPositionLeft = this.contentRectTransform.offsetMin.x + this.missionButtons[index].originalXPosition;
		this.itemPositionRight = this.itemPositionLeft + this.missionButtons[index].myTransform.sizeDelta.x;

		// With canvasX 2560, width 400 and offset -78, the left edge may be at most 2560 - 400 +
		// 156 = 2316.
		return ((this.itemPositionRight >= 0) && (this.itemPositionLeft <= (this.menuController.canvasX - this.missionButtons[index].myTransform.sizeDelta.x) + (this.leftOffsetPixels * -2)));
	}

	public void SelectMission(DefinitionMission mission)
	{
		if (this.selectedMissionName != string.Empty)
		{
			// Names match case- and whitespace-insensitively; First throws if no button matches.
			this.missionButtons.Where(m => m.missionName.ToLower().Trim() == this.selectedMissionName.ToLower().Trim()).First().SetSelected(false);
		}

		this.missionButtons.Where(plane => plane.missionName.ToLower().Trim() == mission.name.ToLower().Trim()).First().SetSelected(true);

		this.selectedMissionName = mission.name;

		this.buttonPlay.SetSelectedMission(mission);
	}
}
