using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Scales : MonoBehaviour
{


    /// <summary>
    /// Semitone offsets from the tonic. With C at index 0, offset 7 gives G.
    /// </summary>
    public static List<int> MajorScaleIntervals = new List<int>(new int[] { 0, 2, 4, 5, 7, 9, 11 });//midi-numbers can come from the noterecognition as well.
    public static List<int> MinorScaleIntervals = new List<int>(new int[] { 0, 2, 3, 5, 7, 8, 10 });//midi-numbers can come from the noterecognition as well.

    //based on midi-numbers
    public static List<string> AllNotes = new List<string>(new string[] {
            "C", "C#", //C#
            "D", "D#", //D#
            "E", //E
            "F", "F#", //F#
            "G", "G#", //G#
            "A", "A#",//A#
            "B"});
    public static List<string> noteNamesb = new List<string>()
        { "C", "Db", "D", "Eb", "E", "F", "Gb", "G", "Ab", "A", "Bb", "B"};
    public static List<string> noteNamesSharp = new List<string>()
        { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B"};

    public static List<string> WhiteKeyBScales = new List<string>(new string[] {
            "F Major",
            "D Minor",
            "G Minor",
            "C Minor"
        });

    /// <summary>
    /// Builds the key as tonic, a space, then mode. The case must match exactly. An unknown key
    /// throws KeyNotFoundException. The names come spelled per key, so they can include E#, F## or
    /// Bbb, which are not in AllNotes.
    /// </summary>
    public static List<string> getScale(string tonic, string mode)
    {
        List<string> notes = new List<string>();
        Dictionary<string, string> scalesDictionary = _getScalesDict();
        var scaleKey = tonic + " " + mode;
        var noteString = scalesDictionary[scaleKey];
        string[] noteArray = noteString.Split(',');
        foreach (string x in noteArray)
        {

            notes.Add(x);
        }

        return notes;
    }

    /* lydskala generator, for den bittelille notelisten som brukes. key inneholder scalenavnet, og value innholder tonene.*/
    private static Dictionary<string, string> _getScalesDict()
    {
        // The table is rebuilt on every getScale call.
        Dictionary<string, string> SCALE = new Dictionary<string, string>();
        SCALE["C Major"] = "C,D,E,F,G,A,B";

        SCALE["C# Major"] = "C#,D#,E#,F#,G#,A#,B#";
        SCALE["D Major"] = "D,E,F#,G,A,B,C#";
        SCALE["D# Major"] = "D#,E#,F##,G#,A#,B#,C##";
        SCALE["E Major"] = "E,F#,G#,A,B,C#,D#";
        SCALE["F Major"] = "F,G,A,Bb,C,D,E";
        SCALE["F# Major"] = "F#,G#,A#,B,C#,D#,E#";
        SCALE["G Major"] = "G,A,B,C,D,E,F#";
        SCALE["G# Major"] = "G#,A#,B#,C#,D#,E#,F##";
        SCALE["A Major"] = "A,B,C#,D,E,F#,G#";
        SCALE["A# Major"] = "A#,B#,C##,D#,E#,F##,G##";
        SCALE["B Major"] = "B,C#,D#,E,F#,G#,A#";
        SCALE["Db Major"] = "Db,Eb,F,Gb,Ab,Bb,C";
        SCALE["Eb Major"] = "Eb,F,G,Ab,Bb,C,D";
        SCALE["Gb Major"] = "Gb,Ab,Bb,Cb,Db,Eb,F";
        SCALE["Ab Major"] = "Ab,Bb,C,Db,Eb,F,G";
        SCALE["Bb Major"] = "Bb,C,D,Eb,F,G,A";


        SCALE["C Minor"] = "C,D,Eb,F,G,Ab,Bb";
        SCALE["C# Minor"] = "C#,D#,E,F#,G#,A,B";
        SCALE["D Minor"] = "D,E,F,G,A,Bb,C";
        SCALE["D# Minor"] = "D#,E#,F#,G#,A#,B,C#";
        SCALE["E Minor"] = "E,F#,G,A,B,C,D";
        SCALE["F Minor"] = "F,G,Ab,Bb,C,Db,Eb";
        SCALE["F# Minor"] = "F#,G#,A,B,C#,D,E";
        SCALE["G Minor"] = "G,A,Bb,C,D,Eb,F";
        SCALE["G# Minor"] = "G#,A#,B,C#,D#,E,F#";
        SCALE["A Minor"] = "A,B,C,D,E,F,G";
        SCALE["A# Minor"] = "A#,B#,C#,D#,E#,F#,G#";
        SCALE["B Minor"] = "B,C#,D,E,F#,G,A";
        SCALE["Db Minor"] = "Db,Eb,Fb,Gb,Ab,Bbb,Cb";
        SCALE["Eb Minor"] = "Eb,F,Gb,Ab,Bb,Cb,Db";
        SCALE["Gb Minor"] = "Gb,Ab,Bbb,Cb,Db,Ebb,Fb";
        SCALE["Ab Minor"] = "Ab,Bb,Cb,Db,Eb,Fb,Gb";
        SCALE["Bb Minor"] = "Bb,C,Db,Eb,F,Gb,Ab";

        return SCALE;
    }


    /// <summary>
    /// Returns seven sharp-spelled names. For "D": index 2 plus the offsets gives D E F# G A B C#,
    /// and 2+11=13 wraps to 1, which is C#.
    /// </summary>
    public static List<string> GetMajorScaleList(string tonic)
    {
        //first we need to get the numeric value, in this case 60 for C. this is in the normal score
        if (tonic.Contains("b"))
        {
            tonic = Tone.ConvertToSharp(tonic);
        }
        // An unknown tonic gives -1, and then the first AllNotes lookup throws.
        int initScale = AllNotes.IndexOf(tonic);
        List<string> MajorScaleNotes = new List<string>();
        for (int i = 0; i < 7; i++)
        {

            int newInsert = initScale + MajorScaleIntervals[i];
            // The tonic index is at most 11 and the offset at most 11, so the sum is at most 22
            // and one subtraction of 12 is enough.
            if (newInsert >= 12)
            {
                newInsert = newInsert - 12;
            }
            MajorScaleNotes.Add(AllNotes[newInsert]);

        }


        return MajorScaleNotes;

    }
    /// <summary>
    /// Same as the major version with minor offsets. "A" gives A B C D E F G.
    /// </summary>
    public static List<string> GetMinorScaleList(string tonic)
    {
        if (tonic.Contains("b"))
        {
            //if the string contains a FLAT note(b) we should convert it to sharps.
            tonic = Tone.ConvertToSharp(tonic);
        }
        int initScale = AllNotes.IndexOf(tonic);
        //The initscale is the index of the very first note in the scale. the following notes will be initScale + the Minor/MajorIntervals scale.
        List<string> MinorScaleNotes = new List<string>();
        for (int i = 0; i < 7; i++)
        {

            int newInsert = initScale + MinorScaleIntervals[i];
            if (newInsert >= 12)
            {
                newInsert = newInsert - 12;
            }
            MinorScaleNotes.Add(AllNotes[newInsert]);

        }


        return MinorScaleNotes;

    }
    //method to get the list of notenames (used for user input)
    public static List<string> flattenScale(List<string> scaleList)
    {
        List<string> flatStringList = new List<string>();
        string temptone;//only needed temporarily.
        foreach (string x in scaleList)
        {
            temptone = x;
            if (x.Contains("#"))
            {
                temptone = Tone.ConvertToFlat(x);
            }
            flatStringList.Add(temptone);

        }
        return flatStringList;
    }
}
