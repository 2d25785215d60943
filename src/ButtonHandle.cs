/*
 * Runs one quiz level. The level number comes from the scene name, and the answer sequences come
 * from AudioMananger. Each clip is played, and button clicks are checked in order against the
 * clip's digits. audioNumber selects the clip and correctClickedCount the position inside its
 * sequence. Wrong clicks cost lives and end the level when the allowed attempts are used up.
 * Finishing every clip shows LevelCompleteCanvas and then saves the play time and the highest
 * unlocked level to PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class ButtonHandle : MonoBehaviour
{
    List<int> sequenceClicked = new List<int>();
    List<List<int>> correctSequences = new List<List<int>>();

    public const int LevelsInGame = 57;//Ints from 1 to n
    /// <summary>
    /// Static so LevelCompleteCanvas can read it. hideGameplay raises it by one, and loadNextLevel
    /// uses the raised value to load the following level.
    /// </summary>
    public static int levelNumber;

    /// <summary>
    /// Scene "Level41" does not start its clip at once; Start adds the scale change panel and plays
    /// the clip after 5 seconds instead.
    /// </summary>
    int[] dontAutoplayLevels = { 41 };//Here you can select which levels shoud not autoplay the sound in the beginning.

    public GameObject audio;
    public AudioMananger audioMananger;

    public Image correctSprite;
    public Image wrongSprite;

    public Text guessedText;

    public LevelCompleteCanvas levelCompleteCanvas;

    public GameObject gameplayObject;

    float gameTimeStart;



    /// <summary>
    /// When failedGuesses reaches this count, the level fail canvas replaces gameplay.
    /// </summary>
    int allowedFailedAttempts = 3;
    int correctClickedCount = 0;

    /// <summary>
    /// Also the row of correctSequences that clicks are checked against.
    /// </summary>
    int audioNumber = 0;//Which audiosample to play

    GameObject levelNumText;

    List<string> noteNames = new List<string>() { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };

    public string Mode;//The mode of the clips(Major/Minor)

    
    public Animator checkMarkAnim;
    public GameObject checkMark;

    public ProgressBar progressBar;

    public GameObject levelFailCanvas;
   

    GameObject lifePanel;

    LifeMeterPanel lifeMeter;

    bool isVibrate;
    
	// Use this for initialization
	void Start () {

        sceneName = SceneManager.GetActiveScene().name;
        // Drops the five-character "Level" prefix, so scene "Level12" gives 12. A scene name
        // without a number after the prefix makes int.Parse throw.
        levelNumber = int.Parse(sceneName.Substring(5, sceneName.Length - 5));
        Debug.Log("LEvel number er "+levelNumber);
        gameTimeStart = Time.time;

        correctSprite.enabled = false;
        correctSprite.gameObject.SetActive(false);
        wrongSprite.enabled = false;

        // Stored under the literal key "Level", separate from the cleared-level pref below.
        PlayerPrefs.SetInt("Level", levelNumber);

        
        

        // getList returns the manager's own list object, so it stays current as the manager fills
        // it.
        correctSequences = AudioMananger.getList() as List<List<int>>;
        

        if (!isAutoPlay())
        {
            GameObject scaleChangePanel = Instantiate(Resources.Load("ScaleChangePanel")) as GameObject;
            scaleChangePanel.transform.parent = transform;

            Invoke("replayAudio",5);
        }
        else
        {
            replayAudio();
        }

        levelNumText = GameObject.FindGameObjectWithTag("LevelNumText");
        levelNumText.GetComponent<Text>().text = "Level " + levelNumber;

        // On the first level ever played, the cleared-level pref is set to this level so the
        // selection screen has a value to read.
        if (!PlayerPrefs.HasKey(Constants.PREF_LEVELCLEARED_INT))
        {
            PlayerPrefs.SetInt(Constants.PREF_LEVELCLEARED_INT, levelNumber);
        }
        // In absolute mode, each progression button label, a number, is rewritten as a chord name
        // using the saved key (default "C") and this scene's Mode.
        if (PlayerPrefs.GetInt(Constants.PREF_RELATIVE) == 0)
        {
            string absScale = PlayerPrefs.GetString(Constants.PREF_ABSOLUTE_SCALE, "C");
            GameObject[] progrTextsInScene = GameObject.FindGameObjectsWithTag("ProgressionButtonText");
            foreach (GameObject go in progrTextsInScene)
            {
                Text absText = go.GetComponent<Text>();
                absText.text = Chord.ConvertToAbsolute(int.Parse(absText.text), absScale, Mode);
            }
        }

        correctSprite.enabled = true;

        if(checkMark==null)
        {
            checkMark = GameObject.FindGameObjectWithTag("audioCompleteAnimation");
            
        }
        checkMark.gameObject.SetActive(false);
      

        GameObject progressBarObject = GameObject.FindGameObjectWithTag("ProgressBar");

        progressBar = progressBarObject.GetComponent<ProgressBar>();

        int childSources = audioMananger.GetComponents<AudioSource>().Length;
        
        // One progress step per clip on the AudioMananger object.
        progressBar.init(childSources);



        setupButtons();

        //LifeMeter
        if (lifePanel == null)
        {
            lifePanel = Instantiate(Resources.Load("LifeMeterPanel")) as GameObject;
            lifeMeter = lifePanel.GetComponent<LifeMeterPanel>();
            lifePanel.transform.parent = gameplayObject.transform;
            // The life meter starts with allowedFailedAttempts lives and is placed under the
            // gameplay object, so it hides when gameplay is hidden.
            lifeMeter.init(allowedFailedAttempts);
        }

        GetComponentsInChildren(typeof(Transform), true);

        if (levelCompleteCanvas == null)
        {
            levelCompleteCanvas = FindObjectOfType<LevelCompleteCanvas>();
        }

        levelCompleteCanvas.gameObject.SetActive(false);
    }

    /// <summary>
    /// Compares the active scene name with "Level" plus each listed number. Any match turns
    /// autoplay off.
    /// </summary>
    bool isAutoPlay()
    {
        string levelPrefix = "Level";
        string scene = SceneManager.GetActiveScene().name;

        bool autoplay = true;

        foreach (int i in dontAutoplayLevels)
        {
            if (scene == levelPrefix + i)
            {
                autoplay = false;
            }
        }
        return autoplay;
    }
    
    /// <summary>
    /// Normalizes every progression button label: whitespace trimmed, size 50, bold.
    /// </summary>
    void setupButtons()
    {
        GameObject[] buttonTextObjects = GameObject.FindGameObjectsWithTag("ProgressionButtonText");

        foreach (GameObject go in buttonTextObjects)
        {
            Text tex = go.GetComponent<Text>();
            tex.text = tex.text.Trim();
            tex.fontSize = 50;
            tex.fontStyle = FontStyle.Bold;
        }
    }
    public static void loadFirstScene()
    {
        Debug.Log("Load first");
        SceneManager.LoadScene("FirstTimeScreen");
    }

    // Update is called once per frame
    void Update () {
        // Holding Escape returns to the first screen.
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("FirstTimeScreen");
            return;
        }
        
    }

    public void loadFirst()
    {
        loadFirstScene();
    }

    /// <summary>
    /// Set in Start so reloadLevel restarts the same scene.
    /// </summary>
    string sceneName;
    public void reloadLevel()
    {
        SceneManager.LoadScene(sceneName);
    }
    

    /// <summary>
    /// Each button's name is the digit it stands for. A click is correct only if it matches the
    /// next expected digit: for sequence [1, 4, 5], after "1" the next click must be "4". Clicks
    /// after the last clip are ignored.
    /// </summary>
    public void Button_Clicked(Button btn)
    {
        if (audioNumber >= correctSequences.Count)
            return;
        if (int.Parse(btn.name) == correctSequences[audioNumber][correctClickedCount])
        {
            // The first correct digit of a clip clears the previous text, and later digits are
            // appended with spaces, so [1, 4, 5] shows "1     4     5".
            if(correctClickedCount == 0)
            {
                guessedText.text = string.Empty;
            }
            if (correctClickedCount != 0)
            {
                guessedText.text += "     " + btn.name;
            }
            else
                guessedText.text += btn.name;
            
            correctClicked();
            sequenceClicked.Add(int.Parse(btn.name));
        }
        else {
            inCorrectClicked();
            // A wrong button is darkened, and resetBtnColor restores white after 3 seconds.
            btn.image.color = new Color(0.3f,0.3f,0.3f,1);
            
            StartCoroutine(resetBtnColor(btn));
        }
        
        
	}

    private void correctClicked()
    {
        if (!correctSprite.gameObject.active)
        {
            correctSprite.gameObject.SetActive(true);            
        }

        StartCoroutine("fadeInSpriteCorrect");

        // When the count reaches the sequence length, audioComplete advances to the next clip and
        // sets the count back to 0.
        correctClickedCount++;

       

        if (correctSequences[audioNumber].Count == correctClickedCount)
        {
            
            audioComplete();//We sucessfully guessed it right after n number of tries.
        }
        // On the first correct digit of a new clip, the hide step still pending from the last
        // audioComplete is stopped, so it cannot clear the text that was just started.
        if(correctClickedCount == 1)
            StopCoroutine("disableFadeInCheckmark");

        // Counts every correct digit, not every finished clip. LevelCompleteCanvas uses this for
        // accuracy and stars.
        levelCompleteCanvas.correctGuesses++;
    }

    private void inCorrectClicked()
    {
        SoundFx.PlaySound("BUTTON_TAP_INCORRECT");

        StartCoroutine("fadeInSpriteWrong");
        levelCompleteCanvas.failedGuesses++;

        // The count is compared for equality, so the fail canvas opens on exactly the third wrong
        // click.
        if (levelCompleteCanvas.failedGuesses == allowedFailedAttempts)
        {
            levelFailCanvas.gameObject.SetActive(true);
            gameplayObject.gameObject.SetActive(false);
        }

        lifeMeter.subtractLife();

        int pref = PlayerPrefs.GetInt(Constants.PREF_VIBRATE_ON_ERROR);
        // The vibrate-on-error pref turns vibration on only when its value is 1; any other value,
        // including a missing key, turns it off.
        if(pref == 1)//Vibrate
        {
            isVibrate = true;
            
        }
        else
        {
            isVibrate = false;
        }
        if(isVibrate)
            Handheld.Vibrate();

        Debug.Log(isVibrate+ " isVibrate"+ PlayerPrefs.GetInt(Constants.PREF_VIBRATE_ON_ERROR));
    }

    IEnumerator fadeInSpriteCorrect()
    {
        if (wrongSprite.enabled)
        {
            wrongSprite.enabled = false;
        }

        correctSprite.enabled = true;

        yield return new WaitForSeconds(2);

        // After 2 seconds, the tick is hidden only while the current clip's digits are all found.
        if (audioNumber < correctSequences.Count && correctClickedCount >= correctSequences[audioNumber].Count)
        {
            correctSprite.enabled = false;
        }
    }

    IEnumerator fadeInSpriteWrong()
    {
        if (correctSprite.enabled)
        {
            correctSprite.enabled = false;
        }

        wrongSprite.enabled = true;

        yield return new WaitForSeconds(2);

    }

    IEnumerator waitSecondsAndClearText()
    {
        yield return new WaitForSeconds(2);
       

    }

    /// <summary>
    /// Resets the per-clip state, advances the progress bar and clip index, then plays the next
    /// clip or finishes the level. It also shows the check mark, which disableFadeInCheckmark hides
    /// after 1 second.
    /// </summary>
    private void audioComplete()
    {
        StartCoroutine("waitSecondsAndClearText");
        correctClickedCount = 0;

        sequenceClicked.Clear();
        sequenceClicked = new List<int>();

        progressBar.increment();
        audioNumber++;

        // The clip count is taken from the `audio` object's sources.
        if (audioNumber < audio.GetComponents<AudioSource>().Length) {
            playNext();
            
        }
        else
        {
            levelComplete();
        }

        correctSprite.gameObject.SetActive(false);

        checkMark.gameObject.SetActive(true);
        StartCoroutine("disableFadeInCheckmark");
    }

    public void replayAudio()
    {
        audioMananger.getCurrent().Play();
    }

    public void playNext()
    {
       
        // If the current clip is still playing, switching waits 2 seconds; otherwise it happens at
        // once.
        if (audioMananger.getCurrent().isPlaying)//Sjekker ikke riktig lengde på clip
        {
            Invoke("playAndSetCurrent", 2);
        }
        else
        {
            playAndSetCurrent();
        }
    }

    public void playAndSetCurrent()
    {
        // setCurrent stops the old clip before audioNumber selects the new one.
        audioMananger.setCurrent(audioNumber);
        audioMananger.getCurrent().Play();


        correctSprite.gameObject.SetActive(false);

        
    }

    public void loadNextLevel()
    {
        SoundFx.PlaySound("BUTTON_TAP");
        // levelNumber has already been raised by hideGameplay, so after the last level the
        // ThankYou scene loads.
        if (levelNumber > Constants.NumOfLevelsInGame)
        {
            SceneManager.LoadScene("ThankYou");
        }
        else
        {
            SceneManager.LoadScene("Level" + levelNumber);
        }
    }

    public void levelComplete()
    {
        // Looks at the last AudioSource. If it is still playing, the summary waits 2 seconds.
        AudioSource aSource = audio.GetComponents<AudioSource>()[audio.GetComponents<AudioSource>().Length - 1];

        if (aSource.isPlaying)
        {
            Invoke("activateLevelCompleteCanvas", 2);
        }
        else
        {
            activateLevelCompleteCanvas();
        }
    }

    public void activateLevelCompleteCanvas()
    {
        audioMananger.getCurrent().Stop();

        StartCoroutine("hideGameplay");
    }

   

    /// <summary>
    /// After 1 second, this hides gameplay and passes the elapsed seconds to the summary. It adds
    /// the time, rounded to whole seconds (37.6 gives 38), to the stored active time. It then
    /// raises levelNumber, and the cleared-level pref only if that raises it, so finishing level 5
    /// unlocks level 6.
    /// </summary>
    IEnumerator hideGameplay()
    {
        yield return new WaitForSeconds(1);
        gameplayObject.active = false;
        float levelTime = Time.time - gameTimeStart;
        levelCompleteCanvas.levelCompleted(levelTime,levelNumber);


        //SAVE PLAYER PREFS
      
        int playerTime = PlayerPrefs.GetInt(Constants.PREF_PLAYER_ACTIVE_TIME);
        int gameTime = System.Convert.ToInt32(levelTime);
        int activeTime = playerTime + gameTime;
        PlayerPrefs.SetInt(Constants.PREF_PLAYER_ACTIVE_TIME,activeTime);
        Debug.Log(activeTime + " Aktiv tid");
        SoundFx.PlaySound("LEVEL_COMPLETE");
        
        levelNumber++;
        int clearedLevels = PlayerPrefs.GetInt(Constants.PREF_LEVELCLEARED_INT);
        if (clearedLevels < levelNumber)
        {
            
            PlayerPrefs.SetInt(Constants.PREF_LEVELCLEARED_INT, levelNumber);

        }

        PlayerPrefs.Save();


    }

    


    IEnumerator disableFadeInCheckmark()
    {
        yield return new WaitForSeconds(1);
        checkMark.gameObject.SetActive(false);
        correctSprite.gameObject.SetActive(false);
        guessedText.text = string.Empty;

        GameObject myEventSystem = GameObject.Find("EventSystem");
        // Clears the UI selection so the last pressed button does not stay highlighted.
        myEventSystem.GetComponent<EventSystem>().SetSelectedGameObject(null);
    }

    /// <summary>
    /// Waits 3 seconds, then loads the scene for the current levelNumber.
    /// </summary>
    IEnumerator waitSeconds()
    {
        yield return new WaitForSeconds(3);

        SceneManager.LoadScene("Level" + levelNumber);

    }


    IEnumerator resetBtnColor(Button btn)
    {
        yield return new WaitForSeconds(3);
        btn.image.color =new Color(1,1,1,1);
    }
}
