using UnityEngine;

/// <summary>
/// Instance finds an existing T in the scene, or makes one on a new persistent object if none
/// exists.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static Object _lock = new Object();
    
    // Main instance, look how T is used in the place of the actual type
    private static T _instance;
    private static bool m_Quit = false;
	
 	/// <summary>
 	/// Subclasses that override Awake must call this, or the quit flag set by an earlier destroy
 	/// stays on and Instance returns null.
 	/// </summary>
 	protected virtual void Awake()
 	{
 		m_Quit = false;
	}
	
    public static T Instance
    {
    	
        get
        {
        	// Once any instance has been destroyed, Instance returns null until some Awake clears
        	// the flag again.
        	if (m_Quit)
        	{
        		UnityEngine.Debug.Log ("Singleton: Called during quit. Returning NULL.");
        		return null;
        	}
        		
       	   lock(_lock) // prevents running these twice on two threads, which is good
           {
           	  if (_instance == null)
           	  {
           	     // Get instance checking for null
           	     _instance = (T) FindObjectOfType(typeof(T));
           	  
           	     // Check for multiple instances
           	     if (FindObjectsOfType(typeof(T)).Length > 1)
           	     {
           	  	   	UnityEngine.Debug.LogError ("Singleton: More than 1 in existance!");
           	  	   	return _instance;
           	     }
       	      
           	     // Make new
           	     if (_instance == null)
           	     {
           	  	      GameObject go = new GameObject();
               	      _instance = go.AddComponent<T>(); 
                      go.name = typeof(T).ToString();
                   
                      // The created object survives scene loads.
                      DontDestroyOnLoad(go);
                      UnityEngine.Debug.Log ("Singleton: Created new " + go.name);
                  }
                  else
                  {
               	      UnityEngine.Debug.Log ("Singleton " + _instance.name + ": Found existing, returning.");
                  }
              }
           }

           return _instance;
        }
    }
 
    // Will automatically be called from subclasses
    void OnDestroy()
    {
        // Runs on every destroy, including a scene change, not only on quit.
        m_Quit = true;
    }
}
