/*
 * Sets the attached Text to the save prompt at start; offlineText adds a no-connection note.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueButtonText : MonoBehaviour {


	Text continueText;

	// Use this for initialization
	void Start () {

		continueText = GetComponent<Text> ();

		continueText.text = "Save me";
	
	}


	public void offlineText(){

		continueText.text = "Save me (no connection)";

	}
	



}
