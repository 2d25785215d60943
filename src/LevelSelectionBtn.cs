/*
 * Makes the Button on this GameObject load the LevelSelectionScreen scene when clicked, adding the
 * click listener once in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionBtn : MonoBehaviour {
    Button button;
	// Use this for initialization
	void Start ()
    {
	    if (button == null)
        {
            button = this.gameObject.GetComponent<Button>();
        }
        Debug.Log(button);
        // The listener is added in Start, so the button does nothing until Start has run.
        button.onClick.AddListener(() =>
       {
           openLevelSelectionScene();
       });
    }

    void openLevelSelectionScene ()
    {
        SceneManager.LoadScene("LevelSelectionScreen");
    }
	
}
