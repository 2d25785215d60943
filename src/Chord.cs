using UnityEngine;
using System.Collections.Generic;

public class Chord : MonoBehaviour {
	 //go to Scales class to get the fundemental scales.
	public static string ConvertToAbsolute(int relativePos, string scale, string mode){
		var notelist = Scales.getScale (scale, mode);
		Debug.Log ("converting to absolute " + scale + " " + mode);
		int pos = relativePos - 1; //position in List is one lower than the physical number from 1 -7. 1 - 6 is equal to index 0 - 5 
		string absolute = notelist [pos];
		// In major, degrees 2 and 6 get "m", so degree 6 of C Major gives "Am".
		if (relativePos == 6 || relativePos == 2) {
			if (mode.ToLower () == "major") {
				absolute = absolute + "m";
			}
		} else if (relativePos == 1 || relativePos == 4) {
			if (mode.ToLower () == "minor") {
				absolute = absolute + "m";
			}
		}

		return absolute; //return absolute note
	}

}
