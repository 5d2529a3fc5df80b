/*
 * Polls a web request in an endless loop and publishes the result in the static internetStatus,
 * which is empty until the first reply. After an error it retries in one second, after success in
 * sixty.
 */
using UnityEngine;
using System.Collections;

public class ContinueGameAfterVideoAds : MonoBehaviour {


	WWW www;


	public static string internetStatus;


	// Use this for initialization
	void Start () {

		internetStatus = string.Empty;
		www = new WWW ("http://www.google.com");
		StartCoroutine (checkConnection ());

	
	}







	IEnumerator checkConnection(){
		
		
		yield return www;
		
		if (www.error != null) {
			
			internetStatus = "Offline";
			yield return new WaitForSeconds (1f);
			www.Dispose ();
			www = new WWW ("http://www.google.com");
			StartCoroutine (checkConnection ());
			
		} else {
			
			internetStatus = "Online";
			yield return new WaitForSeconds (60f);
			www.Dispose ();
			www = new WWW ("http://www.google.com");
			StartCoroutine (checkConnection ());
			
		}
		
		
	}


}
