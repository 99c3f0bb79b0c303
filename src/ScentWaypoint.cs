using UnityEngine;

public class ScentWaypoint : Waypoint 
{
	public float m_Lifetime = 5.0f;
	
	private float m_Timer;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Age in seconds; GetLife returns this age, not the time remaining.
		m_Timer += Time.deltaTime;
		if (m_Timer >= m_Lifetime)
		{
			Destroy(gameObject);
		}
	}
	
	public float GetLife ()
	{
		return m_Timer;
	}
}
