using UnityEngine;

public class PlayerScent : Singleton<PlayerScent>
{
	/// <summary>
	/// Seconds between scent drops.
	/// </summary>
	public float m_DropTime = 0.5f;
	
	private float m_Timer;
	public GameObject _WaypointPrefab;
	public Transform _Parent;
	
	private GameObject m_Previous;
	
	protected PlayerScent () {} // guarantee this will be always a singleton only - can't use the constructor!
	
	protected override void Awake ()
	{
		base.Awake();
		// Starting the timer full drops a scent on the first frame.
		m_Timer = m_DropTime;
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		m_Timer += Time.deltaTime;
		if (m_Timer >= m_DropTime)
		{
			CreateNewScent();
		}
	}
	
	void CreateNewScent ()
	{
		// Each scent links to the next newer one, so following GetNext walks forward along the
		// trail.
		GameObject clone = (GameObject) Instantiate(_WaypointPrefab, transform.position, Quaternion.identity);
		
		//set previous scent's next waypoint to be this new one
		if (m_Previous)
		{
			m_Previous.GetComponent<Waypoint>().SetNext (clone.transform);
		}
		
		m_Previous = clone;
		
		clone.name = "Scent";
		clone.transform.parent = _Parent;
		
		// Reset to zero rather than subtracting the interval, so leftover frame time is dropped.
		m_Timer = 0;
	}
}
