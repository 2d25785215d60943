using UnityEngine;
using UnityEngine.UI;

public class StartScreenMenuCanvas : MonoBehaviour {

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Buttons pass themselves in, and the match is by GameObject name. Every button plays this
    /// object's AudioSource.
    /// </summary>
    public void onButtonClick(Button btn)
    {
        if (btn.name == "fbBtn")
        {
            Application.OpenURL("https://www.facebook.com/examplepage");
            Debug.Log("Fb button clicked");
        }
        this.GetComponent<AudioSource>().Play();
    }
}
