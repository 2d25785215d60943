/*
 * Plays a clip loaded from Resources and restarts it whenever playback stops. At the same time, a
 * coroutine loads a second clip from a file URL into a list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

using UnityEngine.SceneManagement;
public class ResourceLoadTesting : MonoBehaviour
{

    public AudioSource audSource;
    List<AudioClip> clips;

    // Use this for initialization
    void Start()
    {
        // Counts every AudioClip currently loaded in memory, including ones not used in the scene,
        // and prints the total.
        print("All"+Resources.FindObjectsOfTypeAll(typeof(AudioClip)).Length);
        AudioClip clip = Resources.Load("storm3") as AudioClip;
        

        audSource.clip = clip;
        audSource.Play();


        string url = "File:///D:/Unity/AndroidTest/Assets/audioFiles/Resources/000.mp3";

        clips = new List<AudioClip>();
        // The coroutine runs over several frames, so clips stays empty until the load completes.
        StartCoroutine(load(url));
    }

    IEnumerator load(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
            yield break;
        }
        
        // This line is reached only without an error, so clips[0] is the clip just loaded.
        clips.Add(www.audioClip);
        Debug.Log(clips[0].name);
    }
    // Update is called once per frame
    void Update()
    {
        Debug.Log(audSource.isPlaying);
        // Restarting the clip whenever it stops makes it loop without using AudioSource.loop.
        if (audSource.isPlaying == false)
        {
            audSource.Play();
        }
    }

}
