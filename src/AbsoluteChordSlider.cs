/*
 * Lets the player choose the key used for absolute chord names, shows the chosen note name and
 * saves it to PlayerPrefs. Start finds the child slider and text, sends slider changes to
 * ValueChangeCheck and shows the saved key, or "C" if none is stored. When the relative-mode pref
 * is 0, Start also sets the flat/sharp toggle and the slider position from the saved name.
 * ValueChangeCheck turns the slider position into a note name from the flat or sharp list, chosen
 * by isBScale, then shows and saves it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AbsoluteChordSlider : MonoBehaviour
{

    public Slider slider;
    public Text textField;
    string selectedScale;
    public bool _isBScale;

    public UIToggle bScaleToggle;


    void Start()
    {
        // Replaces any Inspector value with the first Slider found on this object or its children.
        slider = gameObject.GetComponentInChildren<Slider>();
        slider.onValueChanged.AddListener(delegate { ValueChangeCheck(); });

        textField = gameObject.GetComponentInChildren<Text>();

       Debug.Log(bScaleToggle);
        if(bScaleToggle.isActiveAndEnabled && bScaleToggle.slider != null)
        bScaleToggle.slider.onValueChanged.AddListener(delegate { FlatOrSharpToggleCheck(); });

        // A missing key reads as an empty string, which is why the empty check below falls back to
        // showing "C".
        selectedScale = PlayerPrefs.GetString(Constants.PREF_ABSOLUTE_SCALE);
        textField.text =selectedScale;
        if(textField.text == string.Empty)
        {
            textField.text = "C";
        }
      Debug.Log("if (PlayerPrefs.GetInt(Constants.PREF_RELATIVE) == 0)//Absolutt valgt"+PlayerPrefs.GetInt(Constants.PREF_RELATIVE) + PlayerPrefs.GetInt(Constants.PREF_VIBRATE_ON_ERROR));
        if (PlayerPrefs.GetInt(Constants.PREF_RELATIVE) == 0)//Absolutt valgt
        {
            int noteIndex;
            // A saved name containing "b" is looked up in the flat list and switches the scale to
            // flats; any other name is looked up in the sharp list.
            if (selectedScale.Contains("b"))
            {
                noteIndex = Scales.noteNamesb.IndexOf(selectedScale);
                isBScale = true;
                bScaleToggle.slider.value = 1;
            }
            else
            {
                noteIndex = Scales.noteNamesSharp.IndexOf(selectedScale);
                bScaleToggle.slider.value = 0;
                isBScale = false;
            }
            slider.value = noteIndex;
        }
        
    }

    /// <summary>
    /// The setter also moves the toggle's slider: 0 when set to true, 1 when set to false.
    /// </summary>
    public bool isBScale
    {
        get
        {
            return _isBScale;
        }
        set
        {
            if (value == true)
            {
                bScaleToggle.slider.value = 0;
            }
            else
            {
                bScaleToggle.slider.value = 1;
            }
            _isBScale = value;
            
        }
    }
    

    public void FlatOrSharpToggleCheck()
    {

    }

    public void ValueChangeCheck()
    {
        // The slider value is floored to a list index, so 2.7 selects the third name in the active
        // list.
        int sliderValue = Mathf.FloorToInt(slider.value);
        Debug.Log("Bscale eller==? " + isBScale);
        string val;
        if (isBScale)
        {
             val = Scales.noteNamesb[sliderValue];
        }
        else
        {
            
            val = Scales.noteNamesSharp[sliderValue];
            
        }
        textField.text = val;
        Debug.Log(isBScale);
        PlayerPrefs.SetString(Constants.PREF_ABSOLUTE_SCALE, val);
        PlayerPrefs.Save();
        
        
    }
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Runs ValueChangeCheck so the current slider position is shown and written to PlayerPrefs.
    /// </summary>
    public void setPlayerPrefValue()
    {

        ValueChangeCheck();
    }
}
