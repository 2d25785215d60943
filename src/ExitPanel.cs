/*
 * Exit panel: exit quits the application, and cancel only hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitPanel : MonoBehaviour
{
    
	void Start ()
    {
	}
    
	void Update () {
		
	}

    public void exit()
    {
        Application.Quit();
    }

    public void cancel()
    {
        gameObject.SetActive(false);
    }
}
