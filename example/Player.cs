/*
 * Runs the game as a console program. Main picks the PlayerPrefs file. Start registers the scenes
 * and asks for the first one. Each typed line then goes through Do, which runs the command and
 * then half a second of engine frames. An exception in a command is logged and play goes on. When
 * input ends or quit is typed, Main saves the prefs once.
 */
using System;
using System.Globalization;
using System.IO;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the Unity player's part: starts the game in FirstTimeScreen, passes on the player's typed
/// commands and runs frames after each.
/// </summary>
public static class Player
{
    /// <summary>The setting that names the PlayerPrefs file.</summary>
    public const string PrefsSetting = "PLAYERPREFS_FILE";

    /// <summary>
    /// Start may be called more than once, but the scene builders are registered only on the first
    /// call.
    /// </summary>
    static bool registered;

    public static void Main()
    {
        string prefs = Environment.GetEnvironmentVariable(PrefsSetting);
        // An unset or empty variable falls back to a file under the local application data folder.
        // The Create option makes that base folder if it is missing, and PlayerPrefs.Save makes
        // the folders below it.
        if (string.IsNullOrEmpty(prefs))
            prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "chord-game", "PlayerPrefs.txt");
        Start(prefs);
        Console.WriteLine("Commands: tap NAME, slide NAME VALUE, back, wait SECONDS, load SCENE, show, quit");
        string line;
        while ((line = Console.ReadLine()) != null && Do(line)) { }
        PlayerPrefs.Save();
    }

    /// <summary>Reads the PlayerPrefs file and loads the start scene.</summary>
    public static void Start(string prefsFile)
    {
        if (!registered) Scenes.Register();
        registered = true;
        PlayerPrefs.FilePath = prefsFile;
        // LoadScene only requests the scene. It is built at the end of the first of the five
        // frames that Do runs, so the remaining four frames already run the new scene.
        Do("load FirstTimeScreen");
    }

    /// <summary>Runs one typed command and a few frames; false for quit.</summary>
    public static bool Do(string line)
    {
        // The line is split at the first space only, so "slide VolumeSlider 150" gives the command
        // "slide" and the argument "VolumeSlider 150". An empty line gives the empty command,
        // which still advances the clock.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        try { Run(words[0], arg, line); }
        catch (Exception e) { Debug.LogError(e); }
        // Quit returns before any frames run; Main then leaves its loop and saves.
        if (words[0] == "quit") return false;
        // Half a second at 0.1 s per frame is five frames, so timers, coroutines and a requested
        // scene load all run before the next command is read.
        Engine.Run(0.5f);
        return true;
    }

    static void Run(string command, string arg, string line)
    {
        switch (command)
        {
            case "tap": Tap(arg); break;
            case "slide":
                // The value follows the last space, so a slider name may itself contain spaces.
                // The Slider setter clamps and rounds the value, so "slide VolumeSlider 250" sets
                // 200.
                int cut = arg.LastIndexOf(' ');
                Slider slider = GameObject.Find(cut < 0 ? arg : arg.Substring(0, cut))?.GetComponent<Slider>();
                if (slider == null) Console.WriteLine("No slider " + arg);
                else slider.value = float.Parse(arg.Substring(cut + 1), CultureInfo.InvariantCulture);
                break;
            case "back":
                // Escape is held for exactly one frame, so every Update that polls Input.GetKey
                // sees it once.
                Engine.Hold(KeyCode.Escape, true);
                Engine.Step();
                Engine.Hold(KeyCode.Escape, false);
                break;
            // The seconds become whole frames: "wait 1.26" runs Math.Round(12.6) = 13 frames, and
            // Do then adds its own five.
            case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "load": SceneManager.LoadScene(arg); break;
            case "show": Show(); break;
            case "quit": case "": break;
            default: Console.WriteLine("Unknown command: " + line); break;
        }
    }

    /// <summary>The active button of that name, or else a label of the Facebook example's menus.</summary>
    static void Tap(string name)
    {
        // GameObject.Find looks only at active objects, so a button on a hidden panel is not
        // found.
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button != null) button.onClick.Invoke();
        else if (Object.FindObjectOfType<MenuBase>() != null)
        {
            // MenuBase.Button compares its label with Tapped during Update. The label is therefore
            // set for one frame and cleared afterwards so it does not fire again.
            MenuBase.Tapped = name;
            Engine.Step();
            MenuBase.Tapped = null;
        }
        else Console.WriteLine("No button " + name);
    }

    static void Show()
    {
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
        // A Text on a button or on the button's direct child is skipped here, because the button's
        // own line prints that caption.
        foreach (Text text in Object.FindObjectsOfType<Text>())
            if (text.enabled && text.GetComponent<Button>() == null && text.transform.parent?.GetComponent<Button>() == null)
                Console.WriteLine("  text " + text.name + ": " + text.text);
        foreach (Button button in Object.FindObjectsOfType<Button>())
            Console.WriteLine("  button " + button.name + ": " + button.GetComponentInChildren<Text>()?.text);
        foreach (Slider slider in Object.FindObjectsOfType<Slider>())
            Console.WriteLine("  slider " + slider.name + ": " + slider.value);
        foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
            if (source.isPlaying) Console.WriteLine("  playing " + source.clip.name);
    }
}
