using UnityEngine;

/// <summary>
/// The offers: a check beside each pack (packIds[i], checks[i]) that is already owned.
/// </summary>
public class ButtonOffers : MonoBehaviour {

	public string[] packIds;
	public GameObject[] checks;

	void Start () {
		UpdateOfferChecks();
	}

	public void UpdateOfferChecks () {
		for (int i = 0; i < packIds.Length; i++) {
			checks[i].SetActive(InAppManager.instance.CheckOwnsItem(packIds[i]));
		}
	}
}
