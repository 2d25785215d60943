/*
 * Holds the clips of one level as AudioSource components on this object, builds each clip's answer
 * sequence from its clip name, and tracks which source is current. Start fills the instance list
 * that getList hands to other scripts. setCurrent and getCurrent switch between and return the
 * sources.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AudioMananger : MonoBehaviour
{

    public static List<List<int>> Sequences = new List<List<int>>();
    List<List<int>> sequences = new List<List<int>>();
        
    AudioSource[] sources;

    public List<List<int>> correctSequencesList;

    AudioSource _currentAudio;

    void Start()
    {
        sources = GetComponents<AudioSource>();
        _currentAudio = sources[0];

        foreach (AudioSource s in sources)
        {
            string cName = s.clip.name;
            string[] numbers = cName.Split('-');

            // The sequence is the part after the last '-', so a clip named "song-145" gives [1, 4,
            // 5].
            string numbersStr = numbers[numbers.Length - 1];

            List<int> seqInts = new List<int>();

            foreach (char c in numbersStr)
            {
                int num;

                // A failed parse leaves num at 0, so non-digit characters and the digit 0 are both
                // left out of the sequence.
                int.TryParse(c.ToString(), out num);

                if (num != 0)
                    seqInts.Add(num);
            }

            sequences.Add(seqInts);
        }
        
        // This assigns the same list object, not a copy.
        correctSequencesList = sequences;
    }

    private void Update()
    {
        getCurrent();
    }


    public AudioSource getCurrent()
    {
        if (_currentAudio == null)
            _currentAudio = GetComponents<AudioSource>()[0];

        return _currentAudio;
    }

    public static IList getList()
    {
        // Returns the instance list of the first AudioMananger found in the scene. Because it is
        // the same object, entries that Start adds later still show up for any caller holding it.
        return FindObjectOfType<AudioMananger>().sequences;
    }

    public AudioSource getAudio()
    {
        if (_currentAudio == null)
        {
            Debug.LogError("Set currentAudio attr først");
        }

        return _currentAudio;
    }
    
    /// <summary>
    /// Stops the current clip first. An index past the last source leaves the stopped clip current
    /// and returns early.
    /// </summary>
    public void setCurrent(int num)
    {
        if (_currentAudio.isPlaying)
        {
            _currentAudio.Stop();
        }

        if (num > sources.Length - 1)
            return;

        _currentAudio = sources[num];
    }

}
