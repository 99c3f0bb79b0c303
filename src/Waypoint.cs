using UnityEngine;

public class Waypoint : MonoBehaviour 
{
	public Transform	m_Next;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// A null waypoint ends the chain.
	/// </summary>
	public void SetNext (Transform waypoint)
	{
		m_Next = waypoint;
	}
	
	public Transform GetNext ()
	{
		return m_Next;
	}
}
