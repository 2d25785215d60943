/*
 * Exposes clicked, which forwards to AboutScreen.rateUsPlayStore, for use as a button callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateButton : MonoBehaviour {

	public void clicked(){
		AboutScreen.rateUsPlayStore ();
	}
}
