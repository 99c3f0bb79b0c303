using UnityEngine;

public class CameraFollow : MonoBehaviour {

    public Transform _TrackedObject;

    private float m_Z;
    
    void Awake () {
        // Keeps the camera's starting depth so following an object never pulls it onto the sprite
        // plane.
        m_Z = transform.position.z;
    }
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 position = _TrackedObject.position;
        position.z = m_Z;

        transform.position = position;
	}
}
