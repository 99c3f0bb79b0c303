using UnityEngine;

public class AudioTrigger : MonoBehaviour 
{
	bool m_HasPlayed;
	public bool m_PlayOnce;
	/// <summary>
	/// Seconds that must pass after a play before it can play again; used only when m_PlayOnce is
	/// false.
	/// </summary>
	public float m_BetweenPlays = 10;
	
	public float m_Timer;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_Timer += Time.deltaTime;
	}
	
	void OnTriggerEnter2D( Collider2D col )
	{
		// Play sound
		if (col.gameObject.tag == "Player")
		{
			// First time
			if (!m_HasPlayed)
			{
				Play ();
			}
			else if (!m_PlayOnce)
			{
				// The timer keeps running while the player is away, so re-entering after the
				// interval plays again.
				if (m_Timer >= m_BetweenPlays)
				{
					Play ();
				}
			}
			
		}
	}
	
	void Play ()
	{
		GetComponent<AudioSource>().Play();
		m_HasPlayed = true;
		
		m_Timer = 0.0f;
	}
}
