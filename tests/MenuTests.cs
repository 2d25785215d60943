/*
 * Checks the menu scenes by tapping named objects, moving sliders and reading PlayerPrefs and the
 * Shown and Log text: the level grid and its pages, the settings and what they save, first-time
 * hints, the tutorial, the start screen, the Facebook example menu and the audio test. Each test
 * starts at the start screen with a fresh prefs file, except where a scene is loaded directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void TheLevelGridOpensClearedLevelsAndLocksTheRest()
    {
        // With 3 cleared, levels 1 to 3 show their numbers; Level4 shows a question mark and only
        // opens the locked panel.
        PlayerPrefs.SetInt("ClearedLevels", 3);
        Do("tap PlayButton");
        Assert.Equal("LevelSelectionScreen", Scene);
        Assert.Equal("3", Text("Level3"));
        Assert.Equal("?", Text("Level4"));
        Assert.False(Active("panel2"));
        Do("tap Level4");
        Assert.True(Active("LockedInfoPanel"));
        Assert.Equal("LevelSelectionScreen", Scene);

        // The current page's dot is red and the others white.
        Do("tap NextPageButton");
        Assert.True(Active("panel2"));
        Assert.False(Active("panel1"));
        Assert.Equal(Color.red, Get<Image>("Dot2").color);
        Assert.Equal(Color.white, Get<Image>("Dot1").color);
        // From page 2, Next, Next and Previous end back on page 2; two Previous taps then end on
        // page 1, so paging stops at the first page rather than wrapping.
        Do("tap NextPageButton", "tap NextPageButton", "tap PreviousPageButton");
        Assert.Equal(Color.red, Get<Image>("Dot2").color);
        Do("tap PreviousPageButton", "tap PreviousPageButton");
        Assert.Equal(Color.red, Get<Image>("Dot1").color);

        Do("tap GoProButton");
        Assert.Contains("URL opened: http://sellevik.com/goPro", Shown.ToString());
        Do("tap Level3");
        Assert.Equal("Level3", Scene);
        // The back button and the back command both return to the start screen.
        Do("load LevelSelectionScreen", "tap BackBtn");
        Assert.Equal("FirstTimeScreen", Scene);
        Do("load LevelSelectionScreen", "back");
        Assert.Equal("FirstTimeScreen", Scene);
    }

    [Fact]
    public void SettingsSaveChordsKeyAndGain()
    {
        Do("tap SettingsButton", "wait 1");
        // With fresh prefs the fixed-chords toggle reads 1; it is saved inverted, so 0 stores Pref
        // relative 1 and hides AbsoluteChordSlider.
        Assert.Equal(1, Get<Slider>("FixedChordsToggle").value);
        Do("slide FixedChordsToggle 0");
        Assert.Equal(1, PlayerPrefs.GetInt("Pref relative"));
        Assert.False(Active("AbsoluteChordSlider"));
        Do("slide FixedChordsToggle 1");
        Assert.Equal(0, PlayerPrefs.GetInt("Pref relative"));

        // Key slider position 7 saves and shows G.
        Do("slide KeySlider 7");
        Assert.Equal("G", PlayerPrefs.GetString("PREF_ABSOLUTESCALE"));
        Assert.Equal("G", Text("KeyText"));

        // The flat and sharp toggle is refused: a pro-only warning opens, the slider goes back to
        // 1 and the saved key stays G.
        Do("slide FlatSharpToggle 0");
        Assert.True(Active("ProUsersOnlyWarningPanel"));
        Assert.Equal(1, Get<Slider>("FlatSharpToggle").value);
        Assert.Equal("G", PlayerPrefs.GetString("PREF_ABSOLUTESCALE"));
        Do("tap CloseButton");
        Assert.False(Active("ProUsersOnlyWarningPanel"));

        // A gain of 150 changes the fill colour, and going back to 100 restores the one read
        // before.
        Color fill = Get<Image>("FillArea").color;
        Do("slide VolumeSlider 150");
        Assert.Equal("Gain(150)", Text("GainText"));
        Assert.NotEqual(fill, Get<Image>("FillArea").color);
        Do("slide VolumeSlider 100");
        Assert.Equal(fill, Get<Image>("FillArea").color);

        // After leaving and reopening settings the key slider is at 7 again, read from the saved
        // prefs.
        Do("back");
        Assert.Equal("FirstTimeScreen", Scene);
        Do("tap SettingsButton", "wait 1");
        Assert.Equal(7, Get<Slider>("KeySlider").value);
        // Tapping PlayButton while settings are open leaves the active scene on the start screen.
        Do("tap PlayButton");
        Assert.Equal("FirstTimeScreen", Scene);
    }

    [Fact]
    public void VibrateOnErrorStaysAsThePlayerSetIt()
    {
        // The toggle value survives leaving and reopening settings, and each wrong tap then adds
        // one Vibrate line, counted by splitting the output.
        Do("tap SettingsButton", "wait 1", "slide VibrateToggle 1", "back", "tap SettingsButton", "wait 2");
        Assert.Equal(1, PlayerPrefs.GetInt("PREF_VIBRATE_ON_ERROR"));
        Assert.True(Get<UIToggle>("VibrateToggle").IsSelected);
        Do("load Level1");
        int before = Shown.ToString().Split("Vibrate").Length;
        Do("tap 2");
        Assert.Equal(before + 1, Shown.ToString().Split("Vibrate").Length);

        // Settings loaded straight away can also turn vibration off again.
        Do("load Settings", "wait 1", "slide VibrateToggle 0");
        Assert.Equal(0, PlayerPrefs.GetInt("PREF_VIBRATE_ON_ERROR"));
    }

    [Fact]
    public void DeletingUserDataAsksFirst()
    {
        // Clearing Level1 saves ClearedLevels 2, so cancelling can be seen to keep it.
        Do("load Level1");
        PlayLevel();
        Do("load Settings", "wait 1", "tap DeleteButton");
        Assert.True(Active("WarningPanel"));
        Do("tap CancelDeleteButton");
        Assert.False(Active("WarningPanel"));
        Assert.Equal(2, PlayerPrefs.GetInt("ClearedLevels"));

        Do("tap DeleteButton", "tap ConfirmDeleteButton");
        Assert.False(PlayerPrefs.HasKey("ClearedLevels"));
        // Assigning FilePath to itself runs its setter again before the saved key is checked.
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
        Assert.False(PlayerPrefs.HasKey("PREF_ABSOLUTESCALE"));
    }

    [Fact]
    public void FirstTimeHintsAndTheTutorialLeadIntoLevel1()
    {
        // Each tap on the hint moves to the next text, and the third starts Level1.
        Do("tap HintText");
        Assert.Equal("Guess the sequence", Text("HintText"));
        Do("tap HintText");
        Assert.Equal("Play Game", Text("HintText"));
        Do("tap HintText");
        Assert.Equal("Level1", Scene);
        // Nothing is saved yet: the chord names are in C, and the level plays.
        Assert.Equal("C Dm E F G Am", string.Join(" ", new[] { "1", "2", "3", "4", "5", "6" }.Select(Text)));
        PlayLevel();
        Assert.Equal("Level 1 Complete", Text("LevelCompleteText"));

        // The tutorial changes its button text after four seconds and moves to Level1 four seconds
        // later; two taps on its button also lead there.
        Do("load Tutorial", "wait 4");
        Assert.Equal("Tap the Sequence", Text("TapButton"));
        Do("wait 4");
        Assert.Equal("Level1", Scene);
        Do("load Tutorial", "tap TapButton", "tap TapButton");
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void StartScreenButtonsClickOpenFacebookAndExit()
    {
        // The Facebook button opens the page URL and plays the tap sound; Exit opens a panel that
        // Cancel closes and Quit ends the application.
        Do("tap fbBtn");
        Assert.Contains("URL opened: https://www.facebook.com/examplepage", Shown.ToString());
        Assert.Contains("Sound: BUTTON_TAP", Shown.ToString());
        Do("tap ExitButton");
        Assert.True(Active("ExitPanel"));
        Do("tap CancelButton");
        Assert.False(Active("ExitPanel"));
        Do("tap ExitButton", "tap QuitButton");
        Assert.Contains("Application quit", Shown.ToString());
        Do("tap TutorialButton");
        Assert.Equal("Tutorial", Scene);
    }

    [Fact]
    public void TheFacebookExampleMenusRunTheirCalls()
    {
        // These buttons are found by their spaced labels; with no user signed in, refreshing the
        // token reports an error, while the other three calls report status lines.
        Do("load FacebookExample", "tap Refresh Access Token");
        Assert.Contains("Status: Error - no user is signed in", Shown.ToString());
        Do("tap Log FB App Event");
        Assert.Contains("Facebook LogAppEvent fb_mobile_achievement_unlocked fb_description=Clicked 'Log AppEvent' button", Shown.ToString());
        Assert.Contains("Status: Logged FB.AppEvent", Shown.ToString());
        Do("tap Get App Link");
        Assert.Contains("Status: Success - GetAppLink", Shown.ToString());
        Do("tap Fetch Deferred App Link");
        Assert.Contains("Status: Success - FetchDeferredAppLinkData", Shown.ToString());
    }

    [Fact]
    public void TheAudioTestLoopsStormAndReportsTheMissingMp3()
    {
        // A split count above 3 means storm3 played at least three times in three seconds, and the
        // file that can't be opened is reported in Log.
        Do("load AudioTest", "wait 3");
        Assert.True(Shown.ToString().Split("Sound: storm3").Length > 3);
        Assert.Contains("Sound: Level1-1451", Shown.ToString());
        Assert.Contains("Couldn't open file", Log.ToString());
    }
}
