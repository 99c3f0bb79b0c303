using UnityEngine;

public class SpriteAnimation : MonoBehaviour {

    public float m_Timing = 0.2f;
    private int m_CurrentFrame;
    private float m_Timer;
    private bool m_Active;

    public Sprite[] m_AnimationFrames;

 

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Starts from the last frame, so the first tick wraps round and draws frame 0.
    /// </summary>
    public void Activate() {
        m_Active = true;
        m_Timer = 0.0f;
        m_CurrentFrame = m_AnimationFrames.Length - 1;
    }

	// Update is called once per frame
	void Update () {
        if (m_Active) {
            m_Timer += Time.deltaTime;

            if (m_Timer >= m_Timing) {
                // Advances at most one frame per Update, so frames are dropped rather than caught
                // up on a long frame.
                SetNextFrame();
            }
        }
	}

    private void SetNextFrame() {
        m_CurrentFrame++;

        if (m_CurrentFrame >= m_AnimationFrames.Length)
            m_CurrentFrame = 0;

        m_Timer = 0.0f;

        // Draws on the parent's SpriteRenderer; this component must sit on a child of the sprite.
        transform.parent.gameObject.GetComponent<SpriteRenderer>().sprite = m_AnimationFrames[m_CurrentFrame];
    }

    public void Shutdown() {
        m_Active = false;
    }

    public bool IsActive() {
        return m_Active;
    }

    public Sprite GetCurrentFrame() {
        return m_AnimationFrames[m_CurrentFrame];
    }
}
