/*
 * Shows and sells one shop item, a background or skin, keyed by its GameObject name. Every frame
 * getValue reduces PlayerPrefs to active, none (owned or free) or unknown, and signInOutObjects
 * shows the matching children. A click activates an owned item, or pays cost from Rubins, marks
 * the item bought and activates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonInShop : MonoBehaviour {

	private Button MyButton;

	/// <summary>
	/// Holds "active", "none" or "unknown"; any other value leaves the children as they are.
	/// </summary>
	private string activity;

	private GameObject photo;
	private GameObject unknownPhoto;
	private GameObject activateFlagObject;
	private GameObject priceObject;

	/// <summary>
	/// Price in Rubins; zero makes the item count as owned without buying it.
	/// </summary>
	public int cost;

	// Use this for initialization
	void Start () {

		getObjects ();
		getValue ();
		signInOutObjects ();


		MyButton = GetComponent<Button>();

		MyButton.onClick.AddListener(() => {

			buttonAction(this.gameObject.name);


		});

	}



	/// <summary>
	/// Each of these children must exist under this exact name, or reading gameObject on the null
	/// Find result throws.
	/// </summary>
	void getObjects(){


		photo = transform.Find ("Photo").gameObject;
		unknownPhoto = transform.Find ("UnknownPhoto").gameObject;
		activateFlagObject = transform.Find ("ActivateFlag").gameObject;
		priceObject = transform.Find ("Price").gameObject;


	}




	/// <summary>
	/// State is re-read every frame because other buttons change the shared activation keys, which
	/// must hide this button's flag.
	/// </summary>
	void LateUpdate(){


		getValue ();
		signInOutObjects ();

	}



	void getValue(){


		if (PlayerPrefs.GetString ("activatedBG") == this.gameObject.name || PlayerPrefs.GetString ("activatedSkin") == this.gameObject.name) {

			
			activity = "active";
		} else if( PlayerPrefs.GetString ( this.gameObject.name ) == "bought" || cost == 0) {

			activity = "none";
		} else {

			activity = "unknown";
		}


	}


	void signInOutObjects(){


		if (activity == "unknown") {


			photo.SetActive (false);
			unknownPhoto.SetActive (true);
			activateFlagObject.SetActive(false);
			priceObject.SetActive (true);



		} else if ( activity == "none" ) {
		
			photo.SetActive (true);
			unknownPhoto.SetActive (false);
			activateFlagObject.SetActive(false);
			priceObject.SetActive (false);



		} else if ( activity == "active" ) {
		

			photo.SetActive (true);
			unknownPhoto.SetActive (false);
			activateFlagObject.SetActive(true);
			priceObject.SetActive (false);



		}



	}






	public void buttonAction ( string buttonName ){


		// Type comes from the name: a name containing "BG" is handled as a background even if it
		// also contains "Skin".
		if (buttonName.Contains ("BG")) {//if backGround
			
			
			if (activity == "none") {
				
				PlayerPrefs.SetString ("activatedBG", this.gameObject.name);
				activity = "active";
				
				
			} else if (activity == "unknown" && PlayerPrefs.GetInt ("Rubins") >= this.cost) {
				
				
				
				// Example: with 50 Rubins and cost 30, 20 remain; with 20 Rubins the branch is
				// skipped and nothing changes.
				PlayerPrefs.SetInt ("Rubins", PlayerPrefs.GetInt ("Rubins") - this.cost);
				PlayerPrefs.SetString ( this.gameObject.name ,"bought" );
				PlayerPrefs.SetString ("activatedBG", this.gameObject.name);
				activity = "active";
				
				
				
			}
			
			
			
			
		} else if (buttonName.Contains ("Skin")) {
			
			if (activity == "none") {
				
				PlayerPrefs.SetString ("activatedSkin", this.gameObject.name);
				
				activity = "active";
				
			} else if (activity == "unknown" && PlayerPrefs.GetInt ("Rubins") >= this.cost) {
				
				
			

				PlayerPrefs.SetInt ("Rubins", PlayerPrefs.GetInt ("Rubins") - this.cost);
				PlayerPrefs.SetString ( this.gameObject.name ,"bought" );
				PlayerPrefs.SetString ("activatedSkin", this.gameObject.name);
				
				
				activity = "active";
				
			}
			
			
			
		}
		


	}





}
