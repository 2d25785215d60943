using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour {

	// Use this for initialization
	//endrer hvor høy hæyden av barens grafikk er. endrer egenskapene til slideren og tekstens mengde synlig vs. fylt/grønn del av den.
	private Slider slider;
	void Start () {
		slider = this.gameObject.GetComponent<Slider>();
		if (slider == null) {
			slider = this.GetComponent<Slider>();
		}
	}

	public void increment(){
		// Slider clamps value at maxValue, so calls beyond numOfAudios change nothing.
		slider.value++;

	}
	
	/// <summary>
	/// Can run before Start, so it fetches the Slider itself. Each audio then adds one step.
	/// </summary>
	public void init(int numOfAudios){
		Debug.Log ("numOfAudios" + numOfAudios);
		if (slider == null) {
			slider = this.gameObject.GetComponent<Slider>();
		}
		Debug.Log (slider);

		slider.maxValue = numOfAudios;
	}
}
