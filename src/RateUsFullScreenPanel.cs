using UnityEngine;

public class RateUsFullScreenPanel : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Marks the prompt as shown and saves at once so the flag survives a crash or quit.
        PlayerPrefs.SetInt(Constants.PREF_RATE_PUPUP_DISPLAYED, 1);
        PlayerPrefs.Save();
        RectTransform rect = this.gameObject.GetComponent<RectTransform>();
        // Resets scale and position so the panel fills its parent wherever it was instantiated.
        rect.localScale = new Vector3(1f, 1f, 1f);
        rect.localPosition = new Vector3(0f, 0f, 0f);
    }

    public void rateUsTapped()
    {
        tapped();
        AboutScreen.rateUsPlayStore();
        // Records the rating after the store is opened.
        PlayerPrefs.SetInt(Constants.PREF_HAVE_RATED_GAME, 1);        
    }

    public void showObject()
    {
    }

    public void dontRateUsTapped()
    {
        // An explicit 0 records that the player declined.
        PlayerPrefs.SetInt(Constants.PREF_HAVE_RATED_GAME, 0);        
        tapped();
        
    }
    void tapped()
    {
        this.gameObject.SetActive(false);
    }
}
