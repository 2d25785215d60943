/*
 * Makes its own Button load the next level's scene, or the ThankYou scene once the level count is
 * exceeded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class NextLevelButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Button btn = this.gameObject.GetComponent<Button> ();
		btn.onClick.AddListener (() => {
			buttonClicked();
		});
	}

	private void buttonClicked(){
		loadNextLevel();
	}
	public void loadNextLevel(){
		SoundFx.PlaySound ("BUTTON_TAP");
		// For example, with 10 levels, a levelNumber of 11 loads ThankYou and a levelNumber of 10
		// loads Level10.
		if (Constants.NumOfLevelsInGame < ButtonHandle.levelNumber) {
			SceneManager.LoadScene ("ThankYou");
		} else {
			SceneManager.LoadScene("Level" + ButtonHandle.levelNumber);
		}
			
	}

	// Update is called once per frame
	void Update () {
	
	}
}
