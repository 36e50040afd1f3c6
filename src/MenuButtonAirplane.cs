/*
 * Initialize must run before the other methods, since it stores the container, airplane and
 * MenuController. SetItemPurchased marks the airplane owned, redraws, and hands it to
 * ButtonPlay.SetSelectedAirplane again if it is the airplane ButtonPlay holds.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An airplane of the airplanes list: its picture and name, locked until owned. A tap selects it,
/// locked or not.
/// </summary>
public class MenuButtonAirplane : MonoBehaviour
{
	[HideInInspector]
	public DefinitionAirplane airplane;

	public Image picture;
	public Text label;

	private MenuContainerAirplaneGroups container;
	private MenuController menuController;

	public void Initialize(MenuContainerAirplaneGroups container, DefinitionAirplane airplane)
	{
		this.container = container;
		this.airplane = airplane;
		this.menuController = FindObjectOfType<MenuController>();
		// The key is the lower-cased, trimmed name, so "Cessna " finds "cessna"; a name with no
		// texture throws KeyNotFoundException.
		this.picture.sprite = this.menuController.airplaneTexturesDictionary[airplane.name.ToLower().Trim()];
		this.UpdateView();
	}

	public void SetItemPurchased()
	{
		this.airplane.owned = true;
		this.UpdateView();
		ButtonPlay buttonPlay = FindObjectOfType<ButtonPlay>();
		// Reference comparison: only this same DefinitionAirplane object matches, not another
		// record with the same name.
		if (buttonPlay.selectedAirplane == this.airplane)
			buttonPlay.SetSelectedAirplane(this.airplane);
	}

	public void OnClick()
	{
		this.container.SelectAirplane(this);
	}

	private void UpdateView()
	{
		GetComponent<Image>().sprite = this.airplane.owned ? this.menuController.lowerOwnedImage : this.menuController.lowerBuyImage;
		this.label.text = this.airplane.owned ? this.airplane.name : this.airplane.name + " - locked";
	}
}
