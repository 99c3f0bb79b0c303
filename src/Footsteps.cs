/*
 * Plays the footstep sound and, each frame while walking, enables only the walk or the run
 * object's collider, depending on whether PlayerController reports running; Stop silences the
 * sound and disables both colliders.
 */
using UnityEngine;

public class Footsteps : Singleton<Footsteps>
{
	public GameObject _WalkSound;
	public GameObject _RunSound;
	
	bool _Walking;
	
	protected Footsteps () {}
	
	void Start()
	{
	}
	
	void Update ()
	{
		if (_Walking)
		{
			if (PlayerController.Instance.IsRunning())
			{
				_WalkSound.GetComponent<Collider2D>().enabled = false;
				_RunSound.GetComponent<Collider2D>().enabled = true;
			}
			else
			{
				_WalkSound.GetComponent<Collider2D>().enabled = true;
				_RunSound.GetComponent<Collider2D>().enabled = false;
			}
			
		}
	}

	public void Play ()
	{
		GetComponent<AudioSource>().Play ();
		_Walking = true;
	}
	
	public void Stop ()
	{
		GetComponent<AudioSource>().Stop ();
		_Walking = false;
		_WalkSound.GetComponent<Collider2D>().enabled = false;
		_RunSound.GetComponent<Collider2D>().enabled = false;
	}
}
