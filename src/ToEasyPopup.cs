/*
 * Popup that shows a rotating message and offers to jump five levels ahead. Start shows the next
 * entry of Constants.ToEasyList, advancing a saved index, and resets the RectTransform. skipLevels
 * works from the level number passed to startPanel, which is zero if startPanel was never called.
 * It saves the new cleared level and loads that level's scene, while dontSkipLevels only hides the
 * popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

public class ToEasyPopup : MonoBehaviour
{
    public Text iteratingTextField;
    private int levelNum;
    // Use this for initialization
    void Start()
    {
        setText();
        //So it isnt dependnet of screen ratio
        RectTransform rectTransform = this.gameObject.GetComponent<RectTransform>();
        rectTransform.localScale = new Vector3(1, 1, 1);
        rectTransform.localPosition = new Vector3(0, 0, 0);

    }

    public void startPanel(int _levelNum)
    {
        // Opening the panel resets the saved full-score streak to zero.
        PlayerPrefs.SetInt(Constants.PREF_FULL_SCORE_IN_A_ROW, 0);
        this.levelNum = _levelNum;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void setText()
    {
        int index = PlayerPrefs.GetInt(Constants.PREF_TO_EASY_LIST_INDEX);
        string str = Constants.ToEasyList[index];
        iteratingTextField.text = str;
        index++;
        PlayerPrefs.SetInt(Constants.PREF_TO_EASY_LIST_INDEX, index);
        // The index wraps after three messages (0, 1, 2, then 0), so only the first three entries
        // of ToEasyList are ever shown.
        if (index == 3)
        {
            PlayerPrefs.SetInt(Constants.PREF_TO_EASY_LIST_INDEX, 0);
        }
        PlayerPrefs.Save();
    }

    public void skipLevels()
    {
        int levels = PlayerPrefs.GetInt(Constants.PREF_LEVELCLEARED_INT);
        // Example: from level 7, nextLevel is 12. A stored cleared level of 15 is kept; otherwise
        // 12 is saved.
        int nextLevel = levelNum + 5;
        if (levels > nextLevel)
        {
            //If the player has already progressed more than nextLevel, dont upgrade it
        }
        else
        {
            PlayerPrefs.SetInt(Constants.PREF_LEVELCLEARED_INT, nextLevel);
        }
        // If LevelsInGame were 20, then from level 18 nextLevel 23 becomes 20. It is saved even
        // when a higher value was stored.
        if (nextLevel >= ButtonHandle.LevelsInGame)
        {
            nextLevel = ButtonHandle.LevelsInGame;
            PlayerPrefs.SetInt(Constants.PREF_LEVELCLEARED_INT, nextLevel);
        }
        PlayerPrefs.Save();
        // Scene names are "Level" followed by the number, for example Level12.
        SceneManager.LoadScene("Level" + nextLevel);
    }

    public void dontSkipLevels()
    {
        this.gameObject.SetActive(false);
    }
}
