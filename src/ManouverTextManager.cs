using UnityEngine;

/// <summary>
/// Floating text shown where a manoeuvre or target was done; it fades out by removing itself.
/// </summary>
public class ManouverTextManager : MonoBehaviour {

	public float lifeTime = 3f;

	public void setTexto(string texto){
		GetComponent<TextMesh>().text = texto;
		Destroy(gameObject, lifeTime);
	}
}
