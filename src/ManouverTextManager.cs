using UnityEngine;

/// <summary>
/// Floating text shown where a target was passed.
/// </summary>
public class ManouverTextManager : MonoBehaviour {

	public void setTexto(string texto){
		GetComponent<TextMesh>().text = texto;
	}
}
