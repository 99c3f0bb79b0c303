using UnityEngine;

/// <summary>
/// One-shot pickup that hands the player torch animations and makes _Door usable.
/// </summary>
public class Torch : Interactable {

    public GameObject _Door;
    public GameObject _PlayerTorch;
    public PlayerAnimationController _AnimationController;
    public SpriteAnimation _Idle;
    public SpriteAnimation _Walk;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public override void OnInteract() {
        _PlayerTorch.SetActive(true); //Turn on Torch
        _AnimationController.ShutdownAllAnimations();
        _AnimationController.m_WalkAnimation = _Walk;
        _AnimationController.m_IdleAnimation = _Idle;
        gameObject.SetActive(false); //Disable self

        // Putting the door on the Interactable layer makes the player's interact linecast able to
        // hit it.
        _Door.layer = LayerMask.NameToLayer("Interactable");
    }


}
