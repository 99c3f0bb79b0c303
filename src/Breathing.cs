using UnityEngine;

/// <summary>
/// Needs an AudioSource on the same object.
/// </summary>
public class Breathing : Singleton<Breathing>
{
	/// <summary>
	/// Private-style constructor keeps the class reachable only through Instance.
	/// </summary>
	protected Breathing () {} // guarantee this will be always a singleton only - can't use the constructor!
	
	public void Play ()
	{
		GetComponent<AudioSource>().Play ();
	}
	
	public void Stop ()
	{
		GetComponent<AudioSource>().Stop ();
	}
}
