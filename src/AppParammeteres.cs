using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AppParammeteres : MonoBehaviour 
{

	public bool isGameWasContinued;
	public static bool startGame;
	public static float gameSpeed = 1f;
	private int amountOfGames;
	private int amountOfGamesForAds = 20;

	private GameObject continueMenu;
	private GameObject character;
	private GameObject helpText; // "Push&Dash" text
	private GameObject continueButtonText;

	private CharacterController characterController;

	void Awake() 
	{
	}

	void Start()
	{
		if (Advertisement.isSupported) 
		{								
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} 
		else 
		{
			Debug.Log ("Platform not supported");
		}

		#if UNITY_ANDROID
			VungleAndroid.init("YOUR_VUNGLE_APP_ID"); //Android Vungle
		#endif

		continueMenu = GameObject.Find("ContinueMenu");
		continueButtonText = GameObject.Find("SaveForAdsButtonText");
		continueMenu.SetActive(false);
		character = GameObject.Find("CharacterA");
		characterController = character.GetComponent<CharacterController>();
		helpText = GameObject.Find("Push&Dash");	

//ADS	
//GOOGLE	
		#if UNITY_ANDROID || UNITY_IPHONE
		BannerView bannerAd = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		bannerAd.LoadAd(request);

		HZIncentivizedAd.fetch ("default");

		if(Application.loadedLevelName == "Result")
		{
			bannerAd.Show();
		}
		else
		{
			bannerAd.Hide();
		}
		#endif

		//Heyzap
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);		
	}

	void FixedUpdate()
	{
		if(startGame && gameSpeed < 2f)
		{
			gameSpeed += 0.0001f; 			
		}	
	}

	public void ContinueOrEnd()
	{
		if(!isGameWasContinued)
		{
			if(startGame)
			{
				continueMenu.SetActive(true);

				if(ContinueGameAfterVideoAds.internetStatus == "Offline")
				{
					GameObject.Find("SaveForAds").GetComponent<UnityEngine.UI.Button>().enabled = false;
					continueButtonText.GetComponent<ContinueButtonText>().offlineText();
				}

				startGame = false;
				Time.timeScale = 0;
			}
		}
		else
		{
			GameOver();
		}		
	}

	public void Continue()
	{
		if(ContinueGameAfterVideoAds.internetStatus == "Online")
		{
			 launchVideoAd();

			 if (!startGame) {
			 	continueMenu.SetActive(false);
			 	helpText.SetActive(true);
			 	character.GetComponent<Collider2D>().enabled = false;
			 	Time.timeScale = 1;
				characterController.flGameOver = false;
				isGameWasContinued = true;
			 	CharacterController.needBlinking = true;
			 }
		}
	}

	public void gameContinued()
	{
		StartCoroutine(enableCharCollider());
	}

	IEnumerator enableCharCollider()
	{
		yield return new WaitForSeconds(1.5f);
		character.GetComponent<Collider2D>().enabled = true;
		CharacterController.needBlinking = false;
		characterController.GetComponent<SpriteRenderer>().enabled = true; 
	} 
	
	public void launchVideoAd()
	{
				 if (Advertisement.IsReady("rewardedVideoZone")) 
			    {
			    	Advertisement.Show("rewardedVideoZone");
			    }
				 else if(Vungle.isAdvertAvailable() ) // showing crashes when is not loaded
			    {
				    #if UNITY_ANDROID
			        VungleAndroid.setAdOrientation(VungleAdOrientation.AutoRotate);
					VungleAndroid.playAd(false, string.Empty);
				    #else
				    VungleIOS.playAdWithOptionsTwo(VungleAdOrientation.AutoRotate, false, @"testUser");
					#endif
					}
				 else if (HZIncentivizedAd.isAvailable ("default")) {
					HZIncentivizedAd.show ("default");
				}
        

	}
	
	public void GameOver()
	{
		gameSpeed = 1;
		Application.LoadLevel("Result");

		#if UNITY_ANDROID
		checkAds();	
		#endif
		
	}

	void checkAds()
	{
		amountOfGames = PlayerPrefs.GetInt("amountOfGames");
		amountOfGames++;
		PlayerPrefs.SetInt("amountOfGames", amountOfGames);

		if(amountOfGames >= amountOfGamesForAds)
		{
			#if UNITY_ANDROID
				showAds();
			#endif
		}
	}

	void showAds()
	{
		HZInterstitialAd.show ("default");
		PlayerPrefs.SetInt("amountOfGames", 0);
	}
}
