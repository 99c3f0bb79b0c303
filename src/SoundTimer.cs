using UnityEngine;

public class SoundTimer : MonoBehaviour 
{
	public float m_TimeBetweenPlays = 4;
	public float m_Timer;
	
	// Use this for initialization
	void Start () 
	{
		// Starting full lets the first PlaySound play at once.
		m_Timer = m_TimeBetweenPlays;
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_Timer += Time.deltaTime;
	}
	
	/// <summary>
	/// Calls made before the interval has passed are ignored, not queued.
	/// </summary>
	public void PlaySound()
	{
		if (m_Timer >= m_TimeBetweenPlays)
		{
			GetComponent<AudioSource>().Play ();
			m_Timer = 0;
		}
	}
}
