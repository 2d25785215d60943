/*
 * Shows the end-of-level summary. ButtonHandle raises correctGuesses and failedGuesses during play
 * and then calls levelCompleted. That call activates the canvas, lights stars, and writes
 * accuracy, time and title. It also updates the prefs for the rating prompt and the perfect-score
 * streak, and adds a trophy image. Start finds the title, accuracy and time texts by tag.
 */
using Facebook.Unity;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelCompleteCanvas : MonoBehaviour
{
    float _correctGuesses;
    float _failedGuesses;

    float _timeInSec;

    GameObject levelCompleteTextObject;
    Text text;

    GameObject accuracyObject;
    Text accuracyText;

    GameObject StarsObject;

    Text timeText;

    int levelNum;

    RectTransform rectText;

	
    public float correctGuesses
    {
        get { return _correctGuesses; }
        set { _correctGuesses = value; }
    }


	void Start () {

        levelCompleteTextObject = GameObject.FindGameObjectWithTag("levelCompleteText");
        rectText = levelCompleteTextObject.GetComponent<RectTransform>();

        // Places the title 190 units below its anchor, then anchors it to the top center.
        rectText.anchoredPosition = new Vector3(0, -190, 1);

        MyUtils.SetAnchors(rectText,MyUtils.AnchorPostion.TopCenter);

        text = levelCompleteTextObject.GetComponent<Text>();

        accuracyObject = GameObject.FindGameObjectWithTag("accuracyText");
        Debug.Log(accuracyObject);
        accuracyText = accuracyObject.GetComponent<Text>();

        timeText = GameObject.FindGameObjectWithTag("timeText").GetComponent<Text>();

    }

  
	
	// Update is called once per frame
	void Update () {
		
	}

    public float failedGuesses
    {
        get { return _failedGuesses; }
        set { _failedGuesses = value; }
    }

    public void levelCompleted(float time, int levelNum)
    {
        gameObject.SetActive(true);

        setStarRating();

        // Read from ButtonHandle before hideGameplay raises it, so this is the level just
        // finished.
        this.levelNum = ButtonHandle.levelNumber;
        
        // Accuracy is correct digits over all clicks: 9 correct and 1 failed gives 0.9, shown as
        // "90%".
        float accuracy =(correctGuesses) / (correctGuesses + failedGuesses);


        float acc = Mathf.RoundToInt(accuracy * 100);
        accuracyText.text = "Accuracy: " + acc.ToString() + "%";

        //Time
        int seconds = Mathf.RoundToInt(time);
        timeText.text ="Time: "+ seconds + " Seconds!";

        text.text = "Level " + ButtonHandle.levelNumber +" Complete";

        int activeTime = PlayerPrefs.GetInt(Constants.PREF_PLAYER_ACTIVE_TIME);
        Debug.Log(activeTime+"   "+PlayerPrefs.GetInt(Constants.PREF_RATE_PUPUP_DISPLAYED));

        // The rating popup opens once the stored active time passes the threshold, and only while
        // the displayed flag is still 0.
        if (activeTime > Constants.TIME_BEFORE_RATING_PROMPT && PlayerPrefs.GetInt(Constants.PREF_RATE_PUPUP_DISPLAYED)==0)
        {
            rateUsPopup();
        }

        
        int fullScoreInARow = PlayerPrefs.GetInt(Constants.PREF_FULL_SCORE_IN_A_ROW);

        // A 100% level extends the streak, and anything less resets it to 0. The fourth perfect
        // level in a row opens the skip popup and resets the count.
        if (acc == 100)
        {
            fullScoreInARow += 1;
            PlayerPrefs.SetInt(Constants.PREF_FULL_SCORE_IN_A_ROW,fullScoreInARow);
        }
        else
            PlayerPrefs.SetInt(Constants.PREF_FULL_SCORE_IN_A_ROW, 0);

        if (fullScoreInARow>=4)
        {
            skipLevelsPopup();
            PlayerPrefs.SetInt(Constants.PREF_FULL_SCORE_IN_A_ROW, 0);
        }

        PlayerPrefs.Save();

        // The trophy is loaded from Resources only once per canvas and then made a child of it.
        if(Pokal==null)        
            Pokal = (Instantiate(Resources.Load("Pokal")) as GameObject).GetComponent<Image>();

        if (Pokal != null)
        { Pokal.rectTransform.parent = gameObject.transform;
        }
    }

    Image Pokal;//Trofœ

    public void skipLevelsPopup()
    {
        GameObject goPopup = Instantiate(Resources.Load("SeemsToEasy")) as GameObject;
        goPopup.gameObject.transform.parent = transform;

        ToEasyPopup toeasyPopup = goPopup.GetComponent<ToEasyPopup>();
        // The popup is given the level that was just completed.
        toeasyPopup.startPanel(levelNum);
    }

    public void rateUsPopup()
    {
        GameObject rateUsPopup = Instantiate(Resources.Load("RateUsFullScreen")) as GameObject;
        rateUsPopup.transform.parent = transform;

        // Puts the popup on layer 20.
        rateUsPopup.layer = 20;
    }

    private void setStarRating()
    {
        GameObject[] starObjects = GameObject.FindGameObjectsWithTag("Star");
        // Lights as many stars as calculateStars returns, in the order FindGameObjectsWithTag
        // gives them, so 85% lights two.
        for (int i = 0; i <calculateStars() ; i++)
        {
            Animator anim = starObjects[i].GetComponent<Animator>();
            anim.SetBool("isActive",true);
        }
        

    }

    /// <summary>
    /// 100% gives 3 stars, at least 80% gives 2, at least 50% gives 1, and less gives 0. For
    /// example, 4 correct and 1 failed is 0.8, which gives 2.
    /// </summary>
    private float calculateStars() { 
    
        float correctPercentage = (correctGuesses) / (failedGuesses + _correctGuesses);

        if (correctPercentage == 1)
        {
            return 3;
        }
        else if (correctPercentage < 1 && correctPercentage >= 0.8f)
        {
            return 2;
        }
        else if (correctPercentage < .8f && correctPercentage >= .5f)
        {
            return 1;
        }
        else
        {
            return 0;
        }
     

    }


    public void shareToFacebook()
    {
        // Shares a link with title, description and image through the Facebook SDK, and the result
        // goes to ShareCallback.
        FB.ShareLink(
             new Uri(Constants.FB_SHARE_URI),
             "Ear Training",
            Constants.SHARE_DESCRIPTION,
              new Uri("https://lh3.googleusercontent.com/uN1K5eEjGTsOwGpZKStXN1u3lcfrvtNI6exVc9eGSRVR_oBbxrepvNHzQaI2vIpL8g=w300-rw"),
             ShareCallback);
    }

    

    private void ShareCallback(IShareResult result)
    {
        // Cancelled shares and errors are logged alike; otherwise the post id is logged, or a
        // plain success message if there is none.
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("ShareLink Error: " + result.Error);
        }
        else if (!String.IsNullOrEmpty(result.PostId))
        {
            // Print post identifier of the shared content
            Debug.Log(result.PostId);
        }
        else
        {
            // Share succeeded without postID
            Debug.Log("ShareLink success!");
        }
    }
}
