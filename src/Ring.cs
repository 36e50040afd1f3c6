using UnityEngine;

public class Ring : MonoBehaviour {

    [HideInInspector] public Transform myTransform;

    // Use this for initialization
    void Awake() {
        myTransform = GetComponent<Transform>();
    }

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void SetParent(Transform parent) {
        myTransform.parent = parent;
    }

    public void Destroy() {
        // Calls Object.Destroy, not this method; removal completes after the current frame.
        Destroy(gameObject);
    }

    public void SetPosition(RingPosition prevPosition, RingPosition position) {
        // Adds only the step between path points, so the ring keeps its own offset; rotation is
        // set outright.
        myTransform.position = myTransform.position + (position.position - prevPosition.position);
        myTransform.rotation = position.rotation;
    }
}
