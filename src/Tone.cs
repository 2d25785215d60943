using UnityEngine;
public class Tone : MonoBehaviour
{
    //This class is like a toolbox for different musical notes.
    // this means that if we get two parameters of type "E2", it means middle C = C4 for example also "E#"
    

    //if E2 is the higherTone, return 1
    //if E2 is the LowerTone, return 0
    public static int isHigherThan(string _tone1, string _tone2)
    {
        // Identical strings return 2. Otherwise 1 means _tone1 is higher and 0 means it is not.
        // "Db3" and "C#3" are not identical, both normalize to C#, and the result is 0.
        if(_tone1 == _tone2)
        {
            return 2;
        }
        // The octave decides first, so "B2" against "C3" returns 0.
        int octave1 = GetOnlyOctave(_tone1);
        int octave2 = GetOnlyOctave(_tone2);
        //first we need to know which octave they are in. if for example one tone is e2 and the other is D3, the e2 will be higher.
        //do not take into consideration "b" and "#", this is dealt with later
        if (octave1 > octave2)
        {
            //if octave1 is 4 and octave2 is 3 (and thus octave2 is lower) return 1
            return 1;

        }
        if(octave1 < octave2)
        { //if octave1 is 3 and octave2 is 4(and thus octave2 is higher) return 0
            return 0;
        }
        if(octave1 == octave2)
        {
            //if not on different octaves, compare the note names without the octave.
            string note1 = checkAndReturnNormalized(_tone1.Substring(0, _tone1.Length - 1));//possible  e2
            string note2 = checkAndReturnNormalized(_tone2.Substring(0, _tone2.Length - 1));// possible dis2
            int index1 = Scales.AllNotes.IndexOf(note1);//the index of possible e2 in the AllNotes list
            int index2 = Scales.AllNotes.IndexOf(note2);//the index of possible dis2 in the AllNotes list
            
            // Equal indices fall to the else and return 0.
            if(index1 > index2)//if index1 is 4 and index2 is 3, index1 will be higher.
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
		return -1;
    }

    /// <summary>
    /// "D#3" gives 3 and "E2" gives 2. A two-character name with an accidental, like "C#", reads
    /// its letter, the parse fails and the result is 0.
    /// </summary>
    private static int GetOnlyOctave(string _tone)
    {
        string onlyOctave;
        if (_tone.Length == 3)
        {
            //Ds3, octave = 3!
            onlyOctave = _tone.Substring(2, 1);

        }
        else if (_tone.Length == 2)
        {
            //furthermore, the note is not a flat or a sharp.
            if (!_tone.Contains("b") && !_tone.Contains("#"))
            {
                onlyOctave = _tone.Substring(1, 1);
            }
            else
            {
                onlyOctave = _tone.Substring(0, 1);
            }

        }
        else
        {
            //no octave!
            onlyOctave = _tone.Substring(0, 1);

        }


        int octave = 0;
        // When the parse fails, octave stays 0.
        int.TryParse(onlyOctave, out octave); //converts the last element in the string to an int. This is the octave
        return octave;

    }
    /// <summary>
    /// Names already in AllNotes pass through. Anything else goes to returnNormalized.
    /// </summary>
    private static string checkAndReturnNormalized(string _tone)
    {
        if (isInAllNotes(_tone))
        {
            return _tone;
        }
        else
        {
            return returnNormalized(_tone);
        }
    }
    /// <summary>
    /// Only names with lowercase "b" change. Names like "E#" come back as they are and later give
    /// -1 from IndexOf.
    /// </summary>
    public static string returnNormalized(string _tone)
    {
        if (_tone.Contains("b"))
        {
            return ConvertToSharp(_tone);
        }
        return _tone;



    }
    private static bool isInAllNotes(string str)
    {
        if (Scales.AllNotes.IndexOf(str) != -1)
        {
            return true;
        }
        else
        {
            return false;
        }

    }
    /// <summary>
    /// Reads only the first letter and steps one semitone down: "Db" gives "C#", "Fb" gives "E".
    /// "Bbb" also gives only "A#", one step.
    /// </summary>
    public static string ConvertToSharp(string tonic)
    {
        string tonicLetter = tonic.Substring(0, 1);
        int tonicInt = Scales.AllNotes.IndexOf(tonicLetter);
        // C at 0 wraps to 12, so "Cb" gives "B". An unknown letter (-1) becomes 11 and returns
        // "A#".
        if (tonicInt <= 0)
        {
            tonicInt += 12;
        }
        return Scales.AllNotes[tonicInt - 1];
    }

    /// <summary>
    /// A name found in AllNotes becomes the next name up plus "b", so "C#" gives "Db". Any other
    /// input uses its first letter and returns the next name without "b", so "E#" gives "F".
    /// </summary>
    public static string ConvertToFlat(string tonic)
    {
        //if the tonic is already in the list, We should add one to get a flat note

        //strip of the number, if there is one
        int index;
        string flatTone;

        if (Scales.AllNotes.IndexOf(tonic) != -1)
        {
            index = Scales.AllNotes.IndexOf(tonic);
            // "B" at 11 wraps to -1, so index+1 is 0 and the result is "Cb".
            if (index >= 11)
            {
                index -= 12;
            }
            flatTone = Scales.AllNotes[index + 1] + "b";
        }
        else
        {
            // An unknown first letter gives -1 here, and the result is "C".
            index = Scales.AllNotes.IndexOf(tonic.Substring(0, 1));
            if (index >= 11)
            {
                index -= 12;
            }
            flatTone = Scales.AllNotes[index + 1];
        }
        return flatTone;

    }

}
