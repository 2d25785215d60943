using UnityEngine;
using UnityEngine.SceneManagement;

public class Navigation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Loads by name in single mode, unloading the current scene, so the name must match a scene in
    /// the build.
    /// </summary>
    public static void GoToScene(string SceneName)
    {        
        SceneManager.LoadScene(SceneName);
              
    }
}
