/*
 * Slides a UI element right at 4500 units per second and destroys it once its anchored x reaches
 * the menu's canvasX.
 */
using UnityEngine;

public class MoveRightAndDestroy : MonoBehaviour
{
	RectTransform thisTransform;
	float rightScreenSide;
	
	void Start()
	{
		thisTransform = GetComponent<RectTransform>();
		rightScreenSide = (GameObject.FindObjectOfType<MenuController>()).canvasX;
	}
	
	void Update()
	{
		thisTransform.anchoredPosition = new Vector3(thisTransform.anchoredPosition.x + 4500 * Time.deltaTime, thisTransform.anchoredPosition.y);

		if (thisTransform.anchoredPosition.x >= rightScreenSide)
		{
			Destroy(gameObject);
		}
	}
}
