using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references set in the inspector to an audio source, a button and a canvas.
/// </summary>
public class ManualAudio : MonoBehaviour {
	public AudioSource audio;
	public Button btn;
	public Canvas buttons;
	
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	
	}
	

	
	private void btnClicked(){
		Debug.Log ("Klikked" + this);
	}

	public void play(){
		}
}
