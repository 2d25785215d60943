/*
 * Holds a static list of ten interval names, shared by any code that needs them.
 */
using UnityEngine;
using System.Collections.Generic;

public class Intervals : MonoBehaviour {

    public static List<string> IntervalList = new List<string>(new string[] { "Perfect Unison", "Minor Second", "Major Second", " Minor Third", "Perfect fourth", "Perfect Fifth", "Minor Sixth", "Major Sixth", "Minor seventh", "Perfect Octave" });


}
