using UnityEngine;

public class RingDescription : MonoBehaviour {

	public TextMesh textMeshTitulo;
	public TextMesh textMeshValor;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Removes both text meshes and disables this component. The GameObject stays.
	/// </summary>
	public void destroyMe(){
		Destroy(textMeshTitulo);
		Destroy(textMeshValor);
		this.enabled = false;
	}
}
