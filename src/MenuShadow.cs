/*
 * Hides the shadow mesh and puts it on the Aircraft layer. After 0.1 seconds it turns off a camera
 * found under the parent and shows the mesh.
 */
using UnityEngine;

public class MenuShadow : MonoBehaviour
{
    private new Camera camera;
	MeshRenderer shadowRenderer;

	void Start ()
	{
		shadowRenderer = GetComponent<MeshRenderer>();
		shadowRenderer.enabled = false;
		gameObject.layer = LayerMask.NameToLayer("Aircraft");

		camera = transform.parent.GetComponentInChildren<Camera>();

		Invoke("killCameraRender",0.1f);
	}
	

	void killCameraRender()
	{
		camera.enabled = false;
		shadowRenderer.enabled = true;
	}
}
