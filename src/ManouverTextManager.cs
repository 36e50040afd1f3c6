using UnityEngine;

/// <summary>
/// Floating text shown where a target was passed; it removes itself after lifeTime seconds.
/// </summary>
public class ManouverTextManager : MonoBehaviour {

	public float lifeTime = 3f;

	public void setTexto(string texto){
		GetComponent<TextMesh>().text = texto;
		Destroy(gameObject, lifeTime);
	}
}
