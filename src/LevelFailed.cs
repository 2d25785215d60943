/*
 * Level fail screen. When first started, it plays the fail sound and stops the current clip of the
 * AudioMananger found by tag. The retry button only hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailed : MonoBehaviour
{
    public AudioSource failedSound;

    Button tryAgainBtn;

    void Start()
    {
        failedSound.Play();

        tryAgainBtn = gameObject.GetComponentInChildren<Button>();
        GameObject.FindGameObjectWithTag("AudioMananger").GetComponent<AudioMananger>().getCurrent().Stop();
    }

    public void retryBtnClicked()
    {
        gameObject.SetActive(false);
    }
   

	void Update () {
		
	}
}
