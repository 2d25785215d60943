/*
 * Holds values shared across the game: a list of praise messages, the key names used to save and
 * read settings and progress through PlayerPrefs, the play time before a rating prompt, the share
 * texts and links, the level count and a pro flag. All members are static or const, so they are
 * read without an instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class Constants : MonoBehaviour
{
    public static List<string> ToEasyList = new List<string>()
    {
        "Mozart, is that you? This is too easy…",
        "Obviously you're a genius. This seems too easy. ",
        "Freddie Mercury got nothing on you. ",
        "You're really good at this",
        "Woow, you really know your chord progressions!"
    };
    /// <summary>
    /// These are PlayerPrefs key names, so renaming one of these strings leaves any data saved
    /// under the old key unread.
    /// </summary>
    public const string PREF_RELATIVE = "Pref relative";
    public const string PREF_ABSOLUTE_SCALE = "PREF_ABSOLUTESCALE";    
    public const string PREF_LEVELCLEARED_INT = "ClearedLevels";
    public const string PREF_PLAYER_ACTIVE_TIME = "PREF_PLAYER_ACTIVE_TIME";
    /// <summary>
    /// The rating panel sets this key to 1 as soon as it starts and saves at once.
    /// </summary>
    public const string PREF_RATE_PUPUP_DISPLAYED = "PREF_RATE_PUPUP_DISPLAYED";
    public const string PREF_HAVE_RATED_GAME = "PREF_HAVE_RATED_GAME";
    public const string PREF_FULL_SCORE_IN_A_ROW = "PREF_FULL_SCORE_IN_A_ROW";
    public const string PREF_TO_EASY_LIST_INDEX = "PREF_TO_EASY_LIST_INDEX";
    public const string PREF_VIBRATE_ON_ERROR = "PREF_VIBRATE_ON_ERROR";

    public const string PREF_VOLUME_GAIN = "PREF_VOLUME_GAIN";

    public const string PREF_IS_LEGACY_PAYED_PLAYER = "PREF_IS_LEGACY_PAYED_PLAYER";

        


    public const int TIME_BEFORE_RATING_PROMPT = 1200; // /*This would correspond to the player playing for 1200 seconds i.e 20 minutes

    public const string SHARE_DESCRIPTION = "Train your ear with this great Ear Training app! Learn to recognize chord progressions with ease!"; //CHANGE WHEN UPDATING 
    public const string FB_SHARE_IMAGE = "https://images.example/share-icon.png"; //CHANGE WHEN UPDATING 
    public const string FB_SHARE_URI = "https://play.google.com/store/apps/details?id=com.SelleVik.ChordProgPro"; //CHANGE WHEN UPDATING     
    public const string PRO_BUNDLE_ID = "com.SelleVik.ChordProgPro";

    //Because we're showing the player only 25 levels so Number of levels in game is 25
    public const int NumOfLevelsInGame = 25;

    /// <summary>
    /// Because this is a const, any check on it is fixed when the code is built rather than read at
    /// run time.
    /// </summary>
    public const bool isPro = false;
}
