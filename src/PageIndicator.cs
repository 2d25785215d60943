/*
 * Pages between three level-button panels. goNext and goBack move pageNumber within 1 to 3, hide
 * every panel tagged LevelButtonPanel, show the panel for the current page, and then recolor the
 * indicator images. Start must run before either method, because changeGraphics reads the images
 * array.
 */
using UnityEngine;
using UnityEngine.UI;
public class PageIndicator : MonoBehaviour {

	public GameObject panel1;
	public GameObject panel2;
	public GameObject panel3;

	private Color defHighlightedColor;
	private GameObject[] images;
	private int pageNumber = 1;
	public int numberOfPages = 3;
	// Use this for initialization

	void Start () {
		// changeGraphics indexes this array by page, so the i-th object found is treated as the
		// indicator for page i+1.
		images = GameObject.FindGameObjectsWithTag ("IndicatorButtons");
	}

	public void goNext(){
		// On page 3, pageNumber stays put, but the panels and indicators are still refreshed.
		if (pageNumber == 3) {
			Debug.Log ("Allerede på siste side 2");
		} else {
			pageNumber++;
		}
		deactivateAllPanels ();

		switch (pageNumber) {
		
		case 1:
			panel1.SetActive (true);
			break;
		case 2:
			panel2.SetActive (true);
			break;
		case 3:
			panel3.SetActive (true);
			break;
		}
		changeGraphics ();
		
	}

	private void changeGraphics(){
		//start by defaulting all images to defColor (white)

		foreach (var image in images) {
			image.GetComponent<Image>().color = new Color (1, 1, 1);

		}
		
		// For example, pageNumber 2 turns images[1] red and leaves the rest white.
		images [pageNumber - 1].GetComponent<Image> ().color = Color.red;
			
	}

	private void deactivateAllPanels(){
		// Only active objects are returned, which here is exactly the set that needs hiding.
		var allPages = GameObject.FindGameObjectsWithTag ("LevelButtonPanel");
		foreach (var item in allPages) {
			item.gameObject.SetActive (false);		
		}
	}

	public void goBack(){
		// On page 1, the refresh still runs, re-showing panel1.
		if (pageNumber == 1) {
			Debug.Log ("Du befinner deg allerede på første side");
		} else {
			pageNumber--;
		}
		deactivateAllPanels ();
		
		switch (pageNumber) {
		
		case 1:
			panel1.SetActive (true);
			break;
		case 2:
			panel2.SetActive (true);
			break;
		case 3:
			panel3.SetActive (true);
			break;
		}
		changeGraphics ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
