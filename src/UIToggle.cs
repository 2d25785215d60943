using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slider-based switch identified by ID. Slider 0 means off, any other value means on, and the
/// background color follows.
/// </summary>
public class UIToggle : MonoBehaviour
{
    // Fields and properties
    public Slider slider;
    public string ID;
    private Image background;
    Color color;
    private string selectedHexColor = "#2BEE8DFF";
    private string unSelectedHexColor = "#959595FF";

    //If this toggle is selected from outside.
    //Eg a click from a user give either false or true.
    bool _isSelected;
    /// <summary>
    /// Writing slider.value here fires onValueChanged and ValueChangeCheck again. The repeat stops
    /// because the second pass assigns the same value, and Slider does not notify on an unchanged
    /// value.
    /// </summary>
    public bool IsSelected
    {
        get { return _isSelected; }
        set
        { 
            _isSelected = value;
            if (value == true)
            {
                parseHex( selectedHexColor);
                slider.value = 1;
            }
            else
            {
                parseHex(unSelectedHexColor);
                slider.value = 0;
            }
            background.color = color;
        }
    }


    void Start()
    {
        background = this.gameObject.GetComponentInChildren<Image>();
        slider = this.gameObject.GetComponentInChildren<Slider>();

        if (slider == null)
        {
            slider.GetComponent<Slider>();
        }

        slider.onValueChanged.AddListener((float v) =>
       {
           this.ValueChangeCheck();
       });

        // An ID left unset in the inspector is an empty string. UIManager matches toggles by ID,
        // so such a toggle fails here.
        if (ID == string.Empty)
            throw new InvalidOperationException("UIToggle has no ID");
    }

    public void ValueChangeCheck()//This is triggered ALSO when you set the value of the Slider! And might cause an infinite loop!
    {
        float value = slider.value;
        if (value == 0)
        {
            IsSelected = false;
        }
        else
        {
            IsSelected = true;
        }
    }

    public void parseHex(string hexValue)
    {
        ColorUtility.TryParseHtmlString(hexValue, out color);
    }
    
}
