using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A city of the cities list: its picture and name, locked until owned. A tap on a locked city
/// starts its purchase; on an owned one it lays out the city's missions.
/// </summary>
public class MenuButtonCity : MonoBehaviour
{
	[HideInInspector]
	public DefinitionCity city;
	[HideInInspector]
	public bool owned;

	public Image picture;
	public Text label;

	private MenuContainerCities container;
	private MenuController menuController;

	public void Initialize(MenuContainerCities container, DefinitionCity city, bool owned)
	{
		this.container = container;
		this.city = city;
		this.owned = owned;
		this.menuController = FindObjectOfType<MenuController>();
		this.picture.sprite = this.menuController.citiesTexturesDictionary[city.name.ToLower().Trim()];
		this.UpdateView();
	}

	public void SetItemPurchased()
	{
		this.owned = true;
		this.UpdateView();
	}

	public void OnClick()
	{
		if (this.owned)
		{
			this.container.SelectCity(this.city);
		}
		else
		{
			InAppManager.instance.StartPurchase(this.city.name);
		}
	}

	private void UpdateView()
	{
		GetComponent<Image>().sprite = this.owned ? this.menuController.upperOwnedImage : this.menuController.upperBuyImage;
		this.label.text = this.owned ? this.city.displayName : this.city.displayName + " - locked";
	}
}
