using UnityEngine;

/// <summary>
/// Plays a sound effect that Resources holds under the given name, on a new AudioSource.
/// </summary>
public class SoundFx : MonoBehaviour
{
    public static void PlaySound(string soundName)
    {
        AudioSource source = new GameObject(soundName).AddComponent<AudioSource>();
        source.clip = Resources.Load(soundName) as AudioClip;
        source.Play();
    }
}
