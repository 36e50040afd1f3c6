/*
 * Shows the player's stored fuel as a row of coloured slot images and hosts the fuel purchase and
 * rewarded-video controls. UpdateFuel rebuilds the row from PlayerPrefsHelper.GetFuel on each
 * call, destroying the previous slots. It first calls openCloseBtn(true), which hides the offers
 * panel and enables or greys out the watch-video button depending on whether TGMediation reports a
 * video ready.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ButtonFuel : MonoBehaviour
{
    public GameObject litFuelPrefab;
    public GameObject fuelOffers;

    private RectTransform myTransform;

    /// <summary>
    /// Anchored position of slot 0; slot i sits litOffsetX further right, so slot 2 is at x = -72 +
    /// 26.4 * 2 = -19.2, y = 29.
    /// </summary>
    private Vector2 startLitPosition = new Vector2(-72, 29);

    private float litOffsetX = 26.4f;

    private InAppManager iap;

    private GameObject watchVideoButton;

    private List<GameObject> litSlots = new List<GameObject>();

    /// <summary>
    /// Ten entries, one colour per slot index, read as colors[i] in UpdateFuel.
    /// </summary>
    private Color[] colors = new Color[] { new Color(217 / 255f, 33 / 255f, 40 / 255f), new Color(217 / 255f, 33 / 255f, 40 / 255f), new Color(217 / 255f, 33 / 255f, 40 / 255f),
                                           new Color(244 / 255f, 116 / 255f, 33 / 255f), new Color(244 / 255f, 116 / 255f, 33 / 255f), new Color(244 / 255f, 116 / 255f, 33 / 255f),
                                           new Color(198 / 255f, 219 / 255f, 48 / 255f), new Color(198 / 255f, 219 / 255f, 48 / 255f),
                                           new Color(51 / 255f, 217 / 255f, 55 / 255f), new Color(51 / 255f, 217 / 255f, 55 / 255f) };

    // Use this for initialization
    private void Start()
    {
        iap = FindObjectOfType<InAppManager>();
        myTransform = GetComponent<RectTransform>();
        watchVideoButton = myTransform.FindChild("ImageBuyFuel/ImagePanel/BtnWatchVideo").gameObject;
        // Hides the button's grandparent, the ImageBuyFuel object, at start.
        watchVideoButton.transform.parent.transform.parent.gameObject.SetActive(false);
        UpdateFuel();
    }

    public void openCloseBtn(bool opened)
    {
        // Video readiness is checked again on each call, so the button state matches the moment
        // the panel is toggled.
        if (!TGMediation.isReadyVideo())
        {
            if (watchVideoButton && watchVideoButton.GetComponent<Button>())
            {
                watchVideoButton.GetComponent<Button>().enabled = false;
                watchVideoButton.GetComponent<Image>().color = new Color(0.2745f, 0.2745f, 0.2745f, 0.2745f);
            }
        }
        else
        {
            if (watchVideoButton && watchVideoButton.GetComponent<Button>())
            {
                watchVideoButton.GetComponent<Button>().enabled = true;
                watchVideoButton.GetComponent<Image>().color = new Color(1, 1, 1);
            }
        }
        // Passing false shows fuelOffers, and passing true hides it.
        if (!opened)
        {
            fuelOffers.SetActive(true);
        }
        else if (opened)
        {
            fuelOffers.SetActive(false);
        }
    }

    public void rewarded()
    {
        TGMediation.ShowRewarded();
    }

    public void buyFuel()
    {
        iap.StartPurchase("packall");
    }

    public void UpdateFuel()
    {
        openCloseBtn(true);
        // Old slots are destroyed and the list is emptied before rebuilding, so repeated calls do
        // not stack images.
        foreach (GameObject slot in litSlots)
        {
            Destroy(slot);
        }
        litSlots.Clear();
        int litFuel = PlayerPrefsHelper.GetFuel();
        for (int i = 0; i < litFuel; i++)
        {
            GameObject litFuelInstance = Instantiate(litFuelPrefab);
            RectTransform litFuelInstanceRectTransform = litFuelInstance.GetComponent<RectTransform>();
            litFuelInstanceRectTransform.SetParent(myTransform);
            litFuelInstanceRectTransform.localScale = Vector3.one;
            litFuelInstanceRectTransform.anchoredPosition = new Vector2(startLitPosition.x + (this.litOffsetX * i), startLitPosition.y);
            litFuelInstance.GetComponent<Image>().color = colors[i];
            litSlots.Add(litFuelInstance);
        }
    }
}
