using UnityEngine;

public class StartGame : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Frees assets left unreferenced by an earlier scene.
		Resources.UnloadUnusedAssets();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			Application.LoadLevel(1);
		}
	}
}
