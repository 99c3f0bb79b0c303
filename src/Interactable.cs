using UnityEngine;

public abstract class Interactable : MonoBehaviour {

    public abstract void OnInteract();

    // Use this for initialization
    private void Awake () {
	
	}
}
