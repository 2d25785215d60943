/*
 * Steps an intro text through its slides on each touch, playing a sound every time, then loads
 * Level1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OnTextTouch : MonoBehaviour {

	int count = 0;
	public AudioSource audio;
	private string Slide1 = "Listen to the Audio";
	private string Slide2 = "Guess the sequence";
	private string Slide3 = "Play Game";
	// Use this for initialization
	void Start () {
		// This replaces any inspector-assigned source with the first AudioSource on this object or
		// its children.
		audio = GetComponentInChildren<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The first tap shows Slide2 and the second shows Slide3. Every tap after that loads Level1.
	/// </summary>
	public void onTouch(){
		audio.Play ();
	if(count == 0){
			this.GetComponent<Text> ().text = Slide2;
		}else if(count ==1){
			this.GetComponent<Text> ().text = Slide3;
		}else{
			SceneManager.LoadScene("Level1");
		}
		count++;
	}

}
