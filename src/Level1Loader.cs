/*
 * Plays the assigned clip once through this GameObject's AudioSource when it starts.
 */
using UnityEngine;

public class Level1Loader : MonoBehaviour {
    public AudioSource source;
    public AudioClip audio;
    // Use this for initialization
    void Start () {
        source = GetComponent<AudioSource>();
        source.clip = audio;
        source.Play();
	}
}
