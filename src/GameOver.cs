using UnityEngine;

public class GameOver : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// R loads scene 1 and T loads scene 0, by build index.
		if (Input.GetKeyDown(KeyCode.R))
		{
			Application.LoadLevel(1);
		}
		if (Input.GetKeyDown (KeyCode.T))
		{
			Application.LoadLevel(0);
		}
	}
}
