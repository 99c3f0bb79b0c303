using UnityEngine;

public class CompleteZone : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only sets a flag; GameState handles loading the scene.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "Player")
            Singleton<GameState>.Instance.GameComplete();
    }
}
