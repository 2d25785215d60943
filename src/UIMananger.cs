/*
 * Settings screen controller. On Start it subscribes to the slider of every UIToggle in the scene.
 * One second later it sets the toggles and the chord slider from PlayerPrefs. Each slider change
 * goes through ValueChangeCheck, which branches on the toggle's ID to store the relative-chord or
 * vibrate-on-fail preference, or to handle the flat/sharp toggle. Escape returns to
 * FirstTimeScreen.
 */
using UnityEngine;
using System.Linq.Expressions;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class UIMananger : MonoBehaviour
{
    //Fields
    public UIToggle toggleAbsoluteChords;
    public UIToggle toggleVibrateOnFail;
    public UIToggle toggleFlatSharp;

    public VolumeSlider volumeSlider;
    public AbsoluteChordSlider chordSlider;
    public ProUsersOnlyWarningPanel proOnlyPanel;
    public Text currentChordTextField;
    public warningPanel deleteWarning;

    //Identifiers
    private string ID_ABSOLUTE_RELATIVE_CHORDS_TOGGLE = "ID_ABSOLUTE_RELATIVE_CHORDS_TOGGLE";
    /// <summary>
    /// These strings must equal the ID set on each UIToggle, because ValueChangeCheck compares them
    /// by value.
    /// </summary>
    private string ID_VIBRATE_FAIL = "ID_VIBRATE_FAIL";
    private string ID_FLAT_OR_SHARP = "ID_FLAT_OR_SHARP";
    // Use this for initialization
    void Start()
    {
        UIToggle[] _toggles = FindObjectsOfType<UIToggle>();
        listenToToggles(_toggles);
        // The one-second delay lets each UIToggle's Start assign the slider and background that
        // its IsSelected setter uses.
        Invoke("setButtonsBasedOnPlayerPrefs", 1);
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // On Android the back button is reported as Escape, so it also leads here.
            SceneManager.LoadScene("FirstTimeScreen");
        }
    }

    private void setButtonsBasedOnPlayerPrefs()
    {
        Debug.Log(PlayerPrefs.GetInt(Constants.PREF_RELATIVE) + " isRelatie");
        // A PREF_RELATIVE of 0 means absolute chords, and a missing key also reads as 0. The
        // toggle is selected, the scale is reset to C, and the chord slider is shown.
        if (PlayerPrefs.GetInt(Constants.PREF_RELATIVE) == 0)
        {
            //set the toggle
            toggleAbsoluteChords.IsSelected = true;

            //set the playerPrefs.
            PlayerPrefs.SetString(Constants.PREF_ABSOLUTE_SCALE, "C");
            PlayerPrefs.SetInt(Constants.PREF_RELATIVE, 0);
            PlayerPrefs.Save();
            chordSlider.gameObject.SetActive(true);
            chordSlider.setPlayerPrefValue();  
        }
        else
        {
            //relative is turned ON
            toggleAbsoluteChords.IsSelected = false;
            // Relative mode hides the chord slider; this branch does not call Save itself.
            PlayerPrefs.SetInt(Constants.PREF_RELATIVE, 1);
            chordSlider.gameObject.SetActive(false);
        }

        // Setting IsSelected changes the toggle's slider value, which, when it differs, fires
        // onValueChanged and so also runs ValueChangeCheck for that toggle.
        if (PlayerPrefs.GetInt(Constants.PREF_VIBRATE_ON_ERROR) == 1)
        {
            toggleVibrateOnFail.IsSelected = true;
        }
        else
        {
            toggleVibrateOnFail.IsSelected = false;
        }


    }

    public void PlayGameClicked()
    {
        Navigation.GoToScene("FirstTimeScreen");
        Debug.Log("PLay game clicked");
    }

    public void DeleteUserDataClicked()
    {
        deleteWarning.gameObject.SetActive(true);
    }

    private void listenToToggles(UIToggle[] _toggles)
    {
        for (int i = 0; i < _toggles.Length; i++)
        {
            UIToggle tgl = _toggles[i];
            // The listener is on each toggle's own Slider. tgl is declared inside the loop, so
            // each closure keeps its own toggle.
            tgl.GetComponent<Slider>().onValueChanged.AddListener((float v) =>
            {
                this.ValueChangeCheck(tgl);
            });
        }
    }

    private void ValueChangeCheck(UIToggle uToggle)
    {
        Debug.Log("Value endret i "+uToggle.ID);
        if (uToggle.ID == ID_ABSOLUTE_RELATIVE_CHORDS_TOGGLE)
        {
            chordSlider.gameObject.SetActive(true);
            // The slider value is stored inverted: slider 1 (absolute selected) stores 0, and
            // slider 0 stores 1.
            int value = Mathf.FloorToInt(uToggle.slider.value);
            if (value == 1)          
                value = 0;               
            else            
                value = 1;
            PlayerPrefs.SetInt(Constants.PREF_RELATIVE, value);
            PlayerPrefs.Save();
            Debug.Log("PlayerPrefs.GetInt() "+PlayerPrefs.GetInt(Constants.PREF_RELATIVE));

            // The chord slider is shown first and hidden again only in relative mode.
            if (value == 1) {
                chordSlider.gameObject.SetActive(false);
            }
        }
        else if (uToggle.ID == ID_VIBRATE_FAIL)
        {
            Debug.Log("Value change in ID_VIBRATE_FAIL "+uToggle.IsSelected);
            // Turning vibration off stores 0. Turning it on vibrates once through Handheld.Vibrate
            // and then stores 1.
            if (uToggle.slider.value == 0) {
                PlayerPrefs.SetInt(Constants.PREF_VIBRATE_ON_ERROR, 0);
                PlayerPrefs.Save();
            }
            else
            {
                Handheld.Vibrate();
                PlayerPrefs.SetInt(Constants.PREF_VIBRATE_ON_ERROR, 1);
                PlayerPrefs.Save();
            }
            Debug.Log("Value change in ID_VIBRATE_FAIL " + PlayerPrefs.GetInt(Constants.PREF_VIBRATE_ON_ERROR));
        }
        else if (uToggle.ID == ID_FLAT_OR_SHARP)
        {
            string currentChord = currentChordTextField.text;

            // Only 1 is accepted. Any other value opens the pro-only panel and forces the slider
            // back to 1, which fires this method again into the value-1 branch, then returns
            // before the final Save.
            if (uToggle.slider.value == 1)
            {
                chordSlider.ValueChangeCheck();
                chordSlider.isBScale = false;
            }
            else
            {
                ProUsersOnlyWarningPanel.instantiate(GameObject.FindGameObjectWithTag("proOnlyCanvas"));
                uToggle.slider.value = 1;
                return;
            }
        }

        // The vibrate branch has already saved, so this Save matters for the other paths.
        PlayerPrefs.Save();
        Debug.Log("name " + uToggle.ID);
    }
}
