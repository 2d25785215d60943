/*
 * Level selection menu. Awake reads the highest unlocked level and walks every button in the
 * tagged level panels. A button numbered up to that level loads its scene when clicked; a higher
 * one shows "?" and opens the locked-info panel. Afterwards the second and third pages are hidden.
 * Start gives the Go Pro button, if present, a web link. Escape returns to the first screen.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionScreen : MonoBehaviour {

    int levelsCleared;
    Button[] buttons;

    GameObject _goPro;

    public GameObject lockedInfoPanel;

	// Use this for initialization
	void Start () {
        
        _goPro = GameObject.FindGameObjectWithTag("GoProButton");
        if(_goPro!=null)
            _goPro.GetComponent<Button>().onClick.AddListener(()=>goPro());
	}


    void Awake()
    {
        // A missing key reads as 0, which locks every level until a level scene stores a value.
        levelsCleared = PlayerPrefs.GetInt(Constants.PREF_LEVELCLEARED_INT);
     
        lockAndDeactivateUncleared();
        Debug.Log("LEvel cleared " + levelsCleared + PlayerPrefs.GetInt(Constants.PREF_LEVELCLEARED_INT));
    }

    void goPro()
    {
        Application.OpenURL("http://sellevik.com/goPro");
    }


    void lockAndDeactivateUncleared()
    {
        GameObject[] panels = GameObject.FindGameObjectsWithTag("LevelButtonPanel");

    

        for (int i = 0; i < panels.Length; i++)
        {
            Button[] b = panels[i].GetComponentsInChildren<Button>();
         
            for (int j = 0; j < b.Length; j++)
            {
                
                Button btn = b[j];
                // "BackBtn" is not a level button, so it is skipped.
                if(btn.gameObject.name =="BackBtn")
                {
                    continue;
                }
              
                Text btnText = 
                  btn.GetComponentInChildren<Text>();

                // Each level button's label must be an integer, or int.Parse throws.
                int btnNumberFromText = int.Parse(btnText.text);

                if (btnNumberFromText<=levelsCleared)
                {
                    // The label is read when clicked. Unlocked labels keep their number, so label
                    // "7" loads scene "Level7".
                    btn.onClick.AddListener(()=>levelBtnClicked(btn.GetComponentInChildren<Text>().text));
                    lockedInfoPanel.SetActive(false);
                }
                else
                {
                    // Replaced only after the number has been parsed.
                    btnText.text = "?";
                    btn.onClick.AddListener(() => lockedLevelClicked());
                }
            }
        }

        // Only the first page stays visible at start.
        PageIndicator page = FindObjectOfType<PageIndicator>();
        page.panel2.SetActive(false);
        page.panel3.SetActive(false);
    }

    void levelBtnClicked(string levelNum)
    {
        Debug.Log("Clicked "+levelNum);
        SceneManager.LoadScene("Level" + levelNum);

        
    }

    void lockedLevelClicked()
    {
        Debug.Log("This level is locked");
        // Opens the panel that Awake hid while setting up unlocked buttons.
        lockedInfoPanel.SetActive(true);
       
    }
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("FirstTimeScreen");
            return;
        }
    }

    public void backBtnClicked()
    {
        ButtonHandle.loadFirstScene();
    }

}
