using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shows each entry of strings for four seconds, or until a tap, and then loads Level1.
/// </summary>
public class Tutorial : MonoBehaviour {

    private string[] strings =
    {
        "Tap the Sequence",
    };

    private int _index = 0;
	// Use this for initialization
	void Start () {
        Invoke("increment", 4);
    }

    public void screenTapped()
    {
        CancelInvoke("increment");
        increment();
    }

    void increment()
    {
        // After the last message, the next call loads Level1.
        if (_index == strings.Length)
        {
            SceneManager.LoadScene("Level1");
            return;
        }
        GetComponentInChildren<Button>().GetComponentInChildren<Text>().text = strings[_index];
        _index++;

        StopAllCoroutines();
        Invoke("increment", 4);
    }
    // Update is called once per frame
    void Update () {
	
	}
}
