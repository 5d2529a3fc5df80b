/*
 * Places the object a screen width to the right, then moves it left 20 units each frame; once x is
 * not positive it snaps to the origin.
 */
using UnityEngine;

public class ContinueMenu : MonoBehaviour {

	float speed = 20f;


	// Use this for initialization
	void Start () {



			transform.position = new Vector3 ( Screen.width , transform.position.y , transform.position.z );
	
	}


	void LateUpdate(){


		if (transform.position.x > 0) {
			transform.position = new Vector3 ( transform.position.x - speed , transform.position.y , transform.position.z );
		}
		else{
			transform.position = new Vector3 ( 0 , 0 , 0 );
		}



	}



}
