using UnityEngine;
using GooglePlayGames;

public class GPGSAutentificator : MonoBehaviour
{
	public void Awake()
	{
		DontDestroyOnLoad (this);

		if (FindObjectsOfType(GetType ()).Length > 1) 
		{
			Destroy (gameObject);
		}

	}
	
	void Start()
	{
		activatePlayerGamesPlatform();
	}
	
	void activatePlayerGamesPlatform()
	{
		#if UNITY_ANDROID
			PlayGamesPlatform.Activate();
			if(!Social.localUser.authenticated)
			{
				Social.localUser.Authenticate((bool success) => {
			});
			}
		#endif
	}
}
