/*
 * Switches the player's sprite animation between walking and idle; Torch swaps in other
 * SpriteAnimation components after calling ShutdownAllAnimations.
 */
using UnityEngine;

public class PlayerAnimationController : Singleton<PlayerAnimationController> {

    private enum AnimationStates { Walk = 0, Idle };

    public SpriteAnimation m_IdleAnimation;
    public SpriteAnimation m_WalkAnimation;

    private bool m_IsWalking = false;

    private AnimationStates m_CurrentState = AnimationStates.Idle;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Walking () {
        // This guard stops repeated per-frame calls from restarting the walk cycle, since Activate
        // rewinds it; Idle has no guard and restarts the idle cycle on each call.
        if (!m_WalkAnimation.IsActive()) {
            m_IdleAnimation.Shutdown();
            m_WalkAnimation.Activate();
            m_IsWalking = true;
        }
    }

    public void Idle () {
        Debug.Log("Idle Called");
        m_WalkAnimation.Shutdown();
        m_IdleAnimation.Activate();
        m_IsWalking = false;
    }

    public bool IsWalking() { return m_IsWalking; }

    public void ShutdownAllAnimations() {
        m_WalkAnimation.Shutdown();
        m_IdleAnimation.Shutdown();
    }
}
