/*
 * Builds in code the scene objects and Resources assets that the game's scripts look up. Register
 * maps each scene name to a builder, which Engine runs when a SceneManager.LoadScene takes effect.
 * It also maps each asset name to a builder, which Resources.Load runs. The builders make
 * GameObjects through Obj, Label, Btn and NewSlider, attach the game's scripts, fill their fields
 * and add onClick listeners. Scene builders run while Engine.building is set, and asset builders
 * while Engine.loadingAsset is set. No Awake therefore runs until a builder has returned, so
 * fields filled after AddComponent are already set when the script wakes.
 */
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes and Resources assets that the Unity editor would hold: only the objects, names, tags,
/// inspector fields and onClick wiring that the game's scripts look up or call.
/// </summary>
public static class Scenes
{
    /// <summary>The example's own progressions; each level plays three of them, in turn.</summary>
    static readonly string[] Progressions = { "1451", "1645", "1564", "1625", "4156", "6415", "1465", "2516" };

    public static void Register()
    {
        Engine.RegisterScene("FirstTimeScreen", FirstTimeScreen);
        Engine.RegisterScene("LevelSelectionScreen", LevelSelectionScreen);
        // Only Level1 up to LevelsInGame get a builder. LoadScene logs an error for any level
        // number past that count.
        for (int n = 1; n <= ButtonHandle.LevelsInGame; n++)
        {
            // The for variable is shared by all passes. If the lambda captured n itself, every
            // level builder would see LevelsInGame + 1, so n is copied into level first.
            int level = n;
            Engine.RegisterScene("Level" + n, () => Level(level));
        }
        Engine.RegisterScene("Settings", Settings);
        Engine.RegisterScene("Tutorial", Tutorial);
        Engine.RegisterScene("ThankYou", () => Label("ThankYouText", null, "Thank you for playing!"));
        Engine.RegisterScene("FacebookExample", FacebookExample);
        Engine.RegisterScene("AudioTest", AudioTest);

        // Asset objects stay out of the scene until Object.Instantiate places them. Each
        // Resources.Load runs the builder again and yields a new object.
        Engine.RegisterAsset("LifeMeterPanel", LifeMeterPanel);
        Engine.RegisterAsset("ScaleChangePanel", () => Label("ScaleChangePanel", null, "New key: listen closely").gameObject);
        Engine.RegisterAsset("Pokal", () => new GameObject("Pokal").AddComponent<Image>().gameObject);
        Engine.RegisterAsset("SeemsToEasy", SeemsToEasy);
        Engine.RegisterAsset("RateUsFullScreen", RateUsFullScreen);
        Engine.RegisterAsset("ProUsersOnlyWarningPanel", ProUsersOnlyWarning);
        // The foreach variable is new on each pass, so each lambda keeps its own clip name. Each
        // of these clips lasts one second.
        foreach (string clip in new[] { "storm3", "BUTTON_TAP", "BUTTON_TAP_INCORRECT", "LEVEL_COMPLETE" })
            Engine.RegisterAsset(clip, () => Clip(clip, 1));
    }

    static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }

    /// <summary>
    /// The object enters the scene as it is made, unless an asset is being built. Setting
    /// transform.parent also adds the object to the parent's children list, which Wake and
    /// GetComponentsInChildren walk.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    static Text Label(string name, GameObject parent, string text, string tag = "Untagged")
    {
        Text t = Obj(name, parent, tag).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>A button with an Image and a child label, its onClick calling each action in turn.</summary>
    static Button Btn(string name, GameObject parent, string label, params UnityAction[] onClick)
    {
        GameObject g = Obj(name, parent);
        // The Image goes on first, so Button.image, which looks it up on the same object, finds
        // it.
        g.AddComponent<Image>();
        Button b = g.AddComponent<Button>();
        // The caption child is the button's first Text in GetComponentInChildren, which is how
        // Player.Show prints the caption.
        Label("Text", g, label);
        // Listeners run in the order given. Any listener added later runs after these.
        foreach (UnityAction call in onClick) b.onClick.AddListener(call);
        return b;
    }

    static Slider NewSlider(GameObject g, float max, float value)
    {
        Slider s = g.AddComponent<Slider>();
        // Range and wholeNumbers are set before value because the setter clamps and rounds against
        // them. For example, NewSlider(volume, 200, 100) keeps 100 rather than clamping it to the
        // default maximum of 1.
        s.maxValue = max;
        s.wholeNumbers = true;
        s.value = value;
        return s;
    }

    static void FirstTimeScreen()
    {
        GameObject canvas = Obj("StartScreenMenuCanvas", null);
        // The tap sound sits on the canvas, on the same object as StartScreenMenuCanvas.
        canvas.AddComponent<AudioSource>().clip = Clip("BUTTON_TAP", 1);
        StartScreenMenuCanvas menu = canvas.AddComponent<StartScreenMenuCanvas>();
        GameObject exitPanel = Obj("ExitPanel", canvas);
        ExitPanel exit = exitPanel.AddComponent<ExitPanel>();
        Btn("QuitButton", exitPanel, "Quit", exit.exit);
        Btn("CancelButton", exitPanel, "Cancel", exit.cancel);
        // ExitPanel is hidden while building, so the wake-up at load end skips it. Its script
        // wakes only when ExitButton activates the panel.
        exitPanel.SetActive(false);

        // PlayButton and fbBtn get no action of their own. They get only the LevelSelectionBtn
        // script (PlayButton) and the shared listener below.
        Btn("PlayButton", canvas, "Play").gameObject.AddComponent<LevelSelectionBtn>();
        Btn("SettingsButton", canvas, "Settings", () => Navigation.GoToScene("Settings"));
        Btn("TutorialButton", canvas, "Tutorial", () => Navigation.GoToScene("Tutorial"));
        Btn("fbBtn", canvas, "Facebook");
        Btn("ExitButton", canvas, "Exit", () => exitPanel.SetActive(true));
        // Only direct children of the canvas get the shared listener, inactive ones included, so
        // Quit and Cancel under ExitPanel do not. The listener runs after each button's own
        // action, and since the foreach variable is new per pass, each lambda passes its own
        // button.
        foreach (Button b in canvas.GetComponentsInChildren<Button>(true))
            if (b.transform.parent == canvas.transform)
                b.onClick.AddListener(() => menu.onButtonClick(b));

        Text hint = Label("HintText", canvas, "Listen to the Audio");
        // The hint text gets a Button so it can be tapped. Player.Show then lists it as a button
        // captioned with its own text, not as a text.
        hint.gameObject.AddComponent<Button>().onClick.AddListener(hint.gameObject.AddComponent<OnTextTouch>().onTouch);
        Obj("HintSound", hint.gameObject).AddComponent<AudioSource>().clip = Clip("BUTTON_TAP", 1);
    }

    static void LevelSelectionScreen()
    {
        GameObject root = Obj("LevelSelectionScreen", null);
        LevelSelectionScreen screen = root.AddComponent<LevelSelectionScreen>();
        screen.lockedInfoPanel = Label("LockedInfoPanel", root, "Locked: clear the levels before it first").gameObject;
        screen.lockedInfoPanel.SetActive(false);

        // PageIndicator is a root object, not a child of LevelSelectionScreen.
        GameObject pages = Obj("PageIndicator", null);
        PageIndicator page = pages.AddComponent<PageIndicator>();
        GameObject[] panels = new GameObject[3];
        for (int p = 0; p < 3; p++)
        {
            panels[p] = Obj("panel" + (p + 1), pages, "LevelButtonPanel");
            // Panel p holds levels 9p+1 to 9p+9, capped at the level count. With 20 levels, for
            // example, the third panel gets only Level19 and Level20.
            for (int n = p * 9 + 1; n <= System.Math.Min(p * 9 + 9, Constants.NumOfLevelsInGame); n++)
                Btn("Level" + n, panels[p], n.ToString());
        }
        page.panel1 = panels[0];
        page.panel2 = panels[1];
        page.panel3 = panels[2];
        // Each of the three page dots has the IndicatorButtons tag and an Image.
        for (int i = 1; i <= 3; i++) Obj("Dot" + i, pages, "IndicatorButtons").AddComponent<Image>();
        Btn("NextPageButton", pages, ">", page.goNext);
        Btn("PreviousPageButton", pages, "<", page.goBack);

        Btn("BackBtn", root, "Back", screen.backBtnClicked);
        Btn("GoProButton", root, "Go Pro").gameObject.tag = "GoProButton";
    }

    static void Level(int n)
    {
        // The object is named and tagged AudioMananger. Its three AudioSources are added before
        // the AudioMananger script, so they come first among its sources.
        GameObject audio = Obj("AudioMananger", null, "AudioMananger");
        for (int i = 0; i < 3; i++)
            audio.AddComponent<AudioSource>().clip = Clip("Level" + n + "-" + Progressions[(n - 1 + i) % Progressions.Length], 3);
        AudioMananger audioMananger = audio.AddComponent<AudioMananger>();

        GameObject complete = Obj("LevelCompleteCanvas", null);
        LevelCompleteCanvas completeCanvas = complete.AddComponent<LevelCompleteCanvas>();
        Label("LevelCompleteText", complete, "", "levelCompleteText");
        Label("AccuracyText", complete, "", "accuracyText");
        Label("TimeText", complete, "", "timeText");
        // Each Star has an Animator, whose bools read false until they are set.
        for (int i = 1; i <= 3; i++) Obj("Star" + i, complete, "Star").AddComponent<Animator>();
        Btn("NextLevelButton", complete, "Next").gameObject.AddComponent<NextLevelButton>();
        Btn("ReloadLevelButton", complete, "Replay").gameObject.AddComponent<ReloadLevelButton>();
        Btn("ShareButton", complete, "Share", completeCanvas.shareToFacebook);

        GameObject failed = Obj("LevelFailed", null);
        LevelFailed levelFailed = failed.AddComponent<LevelFailed>();
        levelFailed.failedSound = failed.AddComponent<AudioSource>();
        levelFailed.failedSound.clip = Clip("LevelFailedSound", 1);
        Btn("RetryButton", failed, "Retry", levelFailed.retryBtnClicked).gameObject.AddComponent<ReloadLevelButton>();
        // LevelFailed is built inactive, so its script does not wake at load and GameObject.Find
        // cannot see the object until it is activated.
        failed.SetActive(false);

        GameObject gameplay = Obj("Gameplay", null);
        // ButtonHandle sits on its own root object. It gets the audio object, sprites, text and
        // failed canvas through the fields set below.
        ButtonHandle handle = Obj("ButtonHandle", null).AddComponent<ButtonHandle>();
        handle.audio = audio;
        handle.audioMananger = audioMananger;
        handle.correctSprite = Obj("CorrectSprite", gameplay).AddComponent<Image>();
        handle.wrongSprite = Obj("WrongSprite", gameplay).AddComponent<Image>();
        handle.guessedText = Label("GuessedText", gameplay, "");
        handle.gameplayObject = gameplay;
        handle.levelFailCanvas = failed;
        // Even levels are Minor and odd levels Major: Level 4 is Minor, Level 5 is Major.
        handle.Mode = n % 2 == 0 ? "Minor" : "Major";
        // chord is declared inside the loop body, so each of the six listeners passes its own
        // button to Button_Clicked.
        for (int i = 1; i <= 6; i++)
        {
            Button chord = Btn(i.ToString(), gameplay, i.ToString());
            // Only the caption objects carry the ProgressionButtonText tag; the buttons themselves
            // stay Untagged.
            chord.GetComponentInChildren<Text>().gameObject.tag = "ProgressionButtonText";
            chord.onClick.AddListener(() => handle.Button_Clicked(chord));
        }
        Label("LevelNumText", gameplay, "", "LevelNumText");
        GameObject progress = Obj("ProgressBar", gameplay, "ProgressBar");
        // A 0 to 1 slider starting at 0, with ProgressBar added after it on the same object.
        NewSlider(progress, 1, 0);
        progress.AddComponent<ProgressBar>();
        Obj("AudioCompleteAnimation", gameplay, "audioCompleteAnimation");
        Btn("ReplayButton", gameplay, "Replay", handle.reloadLevel);

        Obj("EventSystem", null).AddComponent<EventSystem>();
        Btn("MenuButton", null, "Menu", handle.loadFirst);
    }

    static void Settings()
    {
        // UIMananger is made first, and each widget built below is stored in one of its fields.
        GameObject root = Obj("UIMananger", null);
        UIMananger ui = root.AddComponent<UIMananger>();
        ui.toggleAbsoluteChords = Toggle("FixedChordsToggle", root, "ID_ABSOLUTE_RELATIVE_CHORDS_TOGGLE");
        ui.toggleVibrateOnFail = Toggle("VibrateToggle", root, "ID_VIBRATE_FAIL");
        ui.toggleFlatSharp = Toggle("FlatSharpToggle", root, "ID_FLAT_OR_SHARP");

        GameObject chords = Obj("AbsoluteChordSlider", root);
        ui.chordSlider = chords.AddComponent<AbsoluteChordSlider>();
        ui.chordSlider.bScaleToggle = ui.toggleFlatSharp;
        NewSlider(Obj("KeySlider", chords), 11, 0);
        Label("KeyText", chords, "C");
        // The first Text under the chord object is KeyText, because KeySlider, made before it, has
        // none.
        ui.currentChordTextField = ui.chordSlider.GetComponentInChildren<Text>();

        GameObject volume = Obj("VolumeSlider", root);
        // Gain runs from 0 to 200 and starts at 100, which matches the GainText caption.
        NewSlider(volume, 200, 100);
        ui.volumeSlider = volume.AddComponent<VolumeSlider>();
        ui.volumeSlider.TextField = Label("GainText", volume, "Gain(100)");
        ui.volumeSlider.slidedArea = Obj("FillArea", volume).AddComponent<Image>();

        GameObject warning = Obj("WarningPanel", root);
        ui.deleteWarning = warning.AddComponent<warningPanel>();
        Label("WarningText", warning, "Delete all your progress and settings?");
        Btn("ConfirmDeleteButton", warning, "Delete", ui.deleteWarning.deleteUserData);
        Btn("CancelDeleteButton", warning, "Cancel", ui.deleteWarning.cancel);
        // The warning panel starts hidden, so its script wakes only once the panel is shown.
        warning.SetActive(false);

        Obj("ProOnlyCanvas", null, "proOnlyCanvas");
        Btn("PlayButton", root, "Play", ui.PlayGameClicked);
        Btn("DeleteButton", root, "Delete user data", ui.DeleteUserDataClicked);
    }

    static UIToggle Toggle(string name, GameObject parent, string id)
    {
        // Each toggle stores its ID and drives a whole-number slider from 0 to 1 on the same
        // object.
        GameObject g = Obj(name, parent);
        UIToggle toggle = g.AddComponent<UIToggle>();
        toggle.ID = id;
        toggle.slider = NewSlider(g, 1, 0);
        g.AddComponent<Image>();
        return toggle;
    }

    static void Tutorial()
    {
        GameObject root = Obj("Tutorial", null);
        // The Tutorial script is created inline, and its screenTapped is the single button's only
        // action.
        Btn("TapButton", root, "Welcome", root.AddComponent<Tutorial>().screenTapped);
    }

    static void FacebookExample()
    {
        // Three root objects, each with one SDK example script; this scene has no Button.
        Obj("AccessTokenMenu", null).AddComponent<AccessTokenMenu>();
        Obj("AppEvents", null).AddComponent<AppEvents>();
        Obj("AppLinks", null).AddComponent<AppLinks>();
    }

    static void AudioTest()
    {
        GameObject testing = Obj("ResourceLoadTesting", null);
        testing.AddComponent<ResourceLoadTesting>().audSource = testing.AddComponent<AudioSource>();
        GameObject loader = Obj("Level1Loader", null);
        loader.AddComponent<AudioSource>();
        // Level1Loader gets Level1-1451, the clip that Level1 plays first.
        loader.AddComponent<Level1Loader>().audio = Clip("Level1-" + Progressions[0], 3);
    }

    static Object LifeMeterPanel()
    {
        // The panel and its three Life images are made while loadingAsset is set, so they stay out
        // of the scene until Instantiate places them.
        GameObject panel = new GameObject("LifeMeterPanel");
        panel.AddComponent<Image>();
        for (int i = 1; i <= 3; i++) Obj("Life" + i, panel).AddComponent<Image>();
        panel.AddComponent<LifeMeterPanel>();
        return panel;
    }

    static Object SeemsToEasy()
    {
        GameObject g = new GameObject("SeemsToEasy");
        ToEasyPopup popup = g.AddComponent<ToEasyPopup>();
        popup.iteratingTextField = Label("Message", g, "");
        Btn("SkipButton", g, "Skip 5 levels", popup.skipLevels);
        Btn("StayButton", g, "Stay", popup.dontSkipLevels);
        return g;
    }

    static Object RateUsFullScreen()
    {
        GameObject g = new GameObject("RateUsFullScreen");
        RateUsFullScreenPanel panel = g.AddComponent<RateUsFullScreenPanel>();
        Label("RateText", g, "Enjoying the game? Rate us!");
        Btn("RateButton", g, "Rate", panel.rateUsTapped);
        Btn("NoThanksButton", g, "No thanks", panel.dontRateUsTapped);
        return g;
    }

    static Object ProUsersOnlyWarning()
    {
        GameObject g = new GameObject("ProUsersOnlyWarningPanel");
        g.AddComponent<ProUsersOnlyWarningPanel>();
        Label("ProOnlyText", g, "Flat note names are for pro users");
        // Close only hides the panel. The object stays in the scene, and a later Load and
        // Instantiate adds another one.
        Btn("CloseButton", g, "Close", () => g.SetActive(false));
        return g;
    }
}
