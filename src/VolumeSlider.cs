/*
 * Labels the slider value as a gain and turns the filled area red when the value is above 100. The
 * original fill colour and the red colour are captured in Start before the listener is added.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

public class VolumeSlider : MonoBehaviour
{
    public Text TextField;
    public Slider slider;
    public Image slidedArea;
    public Color orgSlidedColor, redColor;
    // Use this for initialization
    void Start()
    {
        slider = this.gameObject.GetComponent<Slider>();
        // Keeping the starting colour lets the fill revert when the value drops back.
        orgSlidedColor = slidedArea.color;
        ColorUtility.TryParseHtmlString("#FF4C4CFF", out redColor);

        slider.onValueChanged.AddListener((float v) =>
        {
            this.ValueChangeCheck(slider);
        });
    }


    void ValueChangeCheck(Slider sli)
    {
        //Every time the value changes, this method will be invoked
        TextField.text = "Gain(" + sli.value + ")";
        // The check is strict: 100 keeps the original colour and 101 turns red.
        if (sli.value > 100)
        {
            slidedArea.color = redColor;
        }
        else
        {
            slidedArea.color = orgSlidedColor;
        }
    }
    void Update()
    {

    }
}
