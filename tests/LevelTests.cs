/*
 * Drives whole levels through typed commands and checks what the game shows, plays and saves. Each
 * test starts from the fresh prefs file the base class makes, seeds PlayerPrefs where a state such
 * as a perfect streak or long play time is needed, then loads a level scene and taps chord buttons
 * or named buttons. Wait commands advance time so delayed clips and screens come up. Sounds,
 * vibration and opened URLs are checked as lines in the Shown text, and some results as lines in
 * Log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void PlayingALevelFillsTheGuessesAndEndsOnTheCompleteScreen()
    {
        Do("load Level1");
        // The answers are the digits after the clip names' last '-'.
        Assert.Equal(new[] { "1451", "1645", "1564" }, AudioMananger.getList().Cast<List<int>>().Select(a => string.Concat(a)));
        Assert.False(Active("LevelCompleteCanvas"));

        // Two of the four chords of the first answer 1451 are tapped, and the guess text shows
        // both digits so far.
        Do("tap 1", "tap 4");
        Assert.Equal("1     4", Text("GuessedText"));
        // Once the fourth chord of answer 1451 is tapped, the progress bar reads 1.
        Do("tap 5", "tap 1");
        Assert.Equal(1, Get<Slider>("ProgressBar").value);
        // Two seconds of waiting let the second answer's clip, Level1-1645, be reported as played.
        Do("wait 2");
        Assert.Contains("Sound: Level1-1645", Shown.ToString());

        // These eight taps finish answers 1645 and 1564 with no wrong tap, which gives 100%
        // accuracy and three stars; wait 3 lets the complete screen come up.
        Do("tap 1", "tap 6", "tap 4", "tap 5", "tap 1", "tap 5", "tap 6", "tap 4", "wait 3");
        Assert.Equal("Level 1 Complete", Text("LevelCompleteText"));
        Assert.Equal("Accuracy: 100%", Text("AccuracyText"));
        Assert.StartsWith("Time: ", Text("TimeText"));
        Assert.True(Get<Animator>("Star3").GetBool("isActive"));
        Assert.Equal("LevelCompleteCanvas", GameObject.Find("Pokal").transform.parent.name);
        Assert.False(Active("Gameplay"));
        Assert.Contains("Sound: LEVEL_COMPLETE", Shown.ToString());
        // ClearedLevels holds the number of the highest open level: 2 after Level1 here, and 7
        // after skipping to Level7 in a later test.
        Assert.Equal(2, PlayerPrefs.GetInt("ClearedLevels"));
        Assert.True(PlayerPrefs.GetInt("PREF_PLAYER_ACTIVE_TIME") > 0);
    }

    [Fact]
    public void WrongTapsGreyTheButtonTakeLivesAndTheThirdFailsTheLevel()
    {
        // Vibration on error is switched on before the load, so the wrong tap writes a Vibrate
        // line.
        PlayerPrefs.SetInt("PREF_VIBRATE_ON_ERROR", 1);
        // Chord 2 is not in the first answer 1451, so the tap is wrong: the button greys to 0.3,
        // the third life icon hides and the error sound plays.
        Do("load Level1", "tap 2");
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), Get<Image>("2").color);
        Assert.False(Active("Life3"));
        Assert.Contains("Vibrate", Shown.ToString());
        Assert.Contains("Sound: BUTTON_TAP_INCORRECT", Shown.ToString());
        Do("wait 3");
        Assert.Equal(Color.white, Get<Image>("2").color);

        // The second wrong tap leaves the level running; the third fails it, hides gameplay and
        // stops the current clip.
        Do("tap 2");
        Assert.False(Active("LevelFailed"));
        Do("tap 2");
        Assert.True(Active("LevelFailed"));
        Assert.False(Active("Gameplay"));
        Assert.Contains("Sound: LevelFailedSound", Shown.ToString());
        Assert.False(Object.FindObjectOfType<AudioMananger>().getCurrent().isPlaying);

        // Retry and then Replay each reload the level, so counting the splits on the Scene loaded
        // line gives three loads in all, and lives are full again.
        Do("tap RetryButton");
        Assert.True(Active("Gameplay"));
        Assert.False(Active("LevelFailed"));
        Do("tap 2", "tap ReplayButton");
        Assert.Equal(3, Shown.ToString().Split("Scene loaded: Level1").Length - 1);
        Assert.True(Active("Life3"));

        // A life given back shows its icon again; at full lives nothing runs past the icons.
        Do("tap 2");
        LifeMeterPanel lives = Get<LifeMeterPanel>("LifeMeterPanel");
        lives.addLife();
        Assert.True(Active("Life3"));
        // This second addLife runs at full lives and must finish without throwing; nothing is
        // asserted after it.
        lives.addLife();
    }

    [Fact]
    public void FixedChordsShowChordNamesInTheSavedKeyAndTheLevelsMode()
    {
        // Level2 is played in minor, so with key D the six buttons take the D minor scale's names,
        // with degrees 1 and 4 minor.
        PlayerPrefs.SetString("PREF_ABSOLUTESCALE", "D");
        Do("load Level2");
        Assert.Equal(new[] { "Dm", "E", "F", "Gm", "A", "Bb" }, Enumerable.Range(1, 6).Select(n => Text(n.ToString())));
        // The guess text keeps the chord number, not its name.
        Do("tap 1");
        Assert.Equal("1", Text("GuessedText"));

        // Pref relative set to 1 turns the buttons back to plain numbers.
        PlayerPrefs.SetInt("Pref relative", 1);
        Do("load Level2");
        Assert.Equal("4", Text("4"));
    }

    [Fact]
    public void NextLevelMenuAndBackLeadOnward()
    {
        Do("load Level1");
        PlayLevel();
        Do("tap NextLevelButton");
        Assert.Equal("Level2", Scene);
        Do("tap MenuButton");
        Assert.Equal("FirstTimeScreen", Scene);
        Do("load Level25");
        PlayLevel();
        Do("tap NextLevelButton");
        Assert.Equal("ThankYou", Scene);
        // The back command from a level returns to the start screen.
        Do("load Level3", "back");
        Assert.Equal("FirstTimeScreen", Scene);
    }

    [Fact]
    public void StarsFollowTheAccuracy()
    {
        // Each tuple gives right and wrong counts out of 10 and calls levelCompleted directly: 8
        // right gives 80% and two stars, 5 gives one, 4 gives none.
        foreach (var (right, wrong, stars) in new[] { (8, 2, 2), (5, 5, 1), (4, 6, 0) })
        {
            Do("load Level1");
            // FindObjectsOfTypeAll also returns inactive objects, and this canvas stays inactive
            // until a level ends.
            LevelCompleteCanvas canvas = (LevelCompleteCanvas)Resources.FindObjectsOfTypeAll(typeof(LevelCompleteCanvas)).Last();
            canvas.correctGuesses = right;
            canvas.failedGuesses = wrong;
            canvas.levelCompleted(10, 1);
            Assert.Equal(stars, Enumerable.Range(1, 3).Count(s => Get<Animator>("Star" + s).GetBool("isActive")));
            Assert.Equal("Accuracy: " + right * 10 + "%", Text("AccuracyText"));
        }
    }

    [Fact]
    public void FourPerfectLevelsInARowOfferToSkipFiveLevels()
    {
        // The streak starts at 2, so the first perfect level brings no offer and the second shows
        // the first too-easy message.
        PlayerPrefs.SetInt("PREF_FULL_SCORE_IN_A_ROW", 2);
        Do("load Level1");
        PlayLevel();
        Assert.False(Active("SeemsToEasy"));
        Do("tap NextLevelButton");
        PlayLevel();
        Assert.Equal(Constants.ToEasyList[0], Text("Message"));
        Do("tap StayButton");
        Assert.False(Active("SeemsToEasy"));

        // With the streak set back to 3, one more perfect play offers again with the next message,
        // and Skip moves five levels on, from Level2 to Level7.
        PlayerPrefs.SetInt("PREF_FULL_SCORE_IN_A_ROW", 3);
        Do("tap ReloadLevelButton");
        PlayLevel();
        Assert.Equal(Constants.ToEasyList[1], Text("Message"));
        Do("tap SkipButton");
        Assert.Equal("Level7", Scene);
        Assert.Equal(7, PlayerPrefs.GetInt("ClearedLevels"));
    }

    [Fact]
    public void SkippingIsCappedAtLevel57AndTheMessageWrapsAfterThree()
    {
        // Index 2 shows the last of the three messages and wraps to 0; skipping from Level54 would
        // pass 57 but stops at Level57.
        PlayerPrefs.SetInt("PREF_FULL_SCORE_IN_A_ROW", 3);
        PlayerPrefs.SetInt("PREF_TO_EASY_LIST_INDEX", 2);
        Do("load Level54");
        PlayLevel();
        Assert.Equal(Constants.ToEasyList[2], Text("Message"));
        Assert.Equal(0, PlayerPrefs.GetInt("PREF_TO_EASY_LIST_INDEX"));
        Do("tap SkipButton");
        Assert.Equal("Level57", Scene);
        Assert.Equal(57, PlayerPrefs.GetInt("ClearedLevels"));
    }

    [Fact]
    public void AfterTwentyMinutesTheRatePopupOpensOnce()
    {
        // Twenty minutes are stored as 1200; the first completion still shows no popup, and the
        // next one does.
        PlayerPrefs.SetInt("PREF_PLAYER_ACTIVE_TIME", 1200);
        Do("load Level1");
        PlayLevel();
        Assert.False(Active("RateUsFullScreen"));
        Do("tap ReloadLevelButton");
        PlayLevel();
        Do("tap RateButton");
        Assert.Contains("URL opened: " + Constants.FB_SHARE_URI, Shown.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("PREF_HAVE_RATED_GAME"));
        Assert.False(Active("RateUsFullScreen"));

        // After the popup has been shown once it stays closed; clearing the displayed flag brings
        // it back, and No thanks leaves the rated flag at 0.
        Do("tap ReloadLevelButton");
        PlayLevel();
        Assert.False(Active("RateUsFullScreen"));
        PlayerPrefs.SetInt("PREF_RATE_PUPUP_DISPLAYED", 0);
        Do("tap ReloadLevelButton");
        PlayLevel();
        Do("tap NoThanksButton");
        Assert.False(Active("RateUsFullScreen"));
        Assert.Equal(0, PlayerPrefs.GetInt("PREF_HAVE_RATED_GAME"));
    }

    [Fact]
    public void ACompletedLevelIsSharedToFacebook()
    {
        Do("load Level1");
        PlayLevel();
        Do("tap ShareButton");
        // The share writes the URI, title and description, and its success line goes to the error
        // stream captured in Log.
        Assert.Contains("Facebook ShareLink " + Constants.FB_SHARE_URI + " \"Ear Training\" \"" + Constants.SHARE_DESCRIPTION + "\"", Shown.ToString());
        Assert.Contains("ShareLink success!", Log.ToString());
    }

    [Fact]
    public void Level41ShowsTheKeyPanelAndPlaysAfterFiveSeconds()
    {
        Do("load Level41");
        // Level41 opens the key-change panel first and holds back its clip until five seconds have
        // passed.
        Assert.True(Active("ScaleChangePanel"));
        Assert.DoesNotContain("Sound: Level41", Shown.ToString());
        Do("wait 5");
        Assert.Contains("Sound: Level41", Shown.ToString());
    }
}
