/*
 * Hooks its own Button so that clicking it reloads the current scene from scratch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ReloadLevelButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Button btn = this.gameObject.GetComponent<Button>();
		btn.onClick.AddListener(()=>{
			buttonClicked();
		});

	}


	private void buttonClicked(){
		// The scene is reloaded by the active scene's name, so this works in any level without
		// configuration.
		string currLevel = SceneManager.GetActiveScene().name;
		SceneManager.LoadScene(currLevel);
	}
}
