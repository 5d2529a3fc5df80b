/*
 * Raises the stored best score to this game's points if they are higher, saves it, reports it to
 * the leaderboard when a user is signed in, and shows it in the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;


public class printfBestScore : MonoBehaviour
{
	private Text text;

	int bestResult;
	void Awake()
	{
		text = GetComponent<Text>();
	}

	void Start()
	{
		bestResult = PlayerPrefs.GetInt("bestResult");
		if (bestResult < CharacterController.pointsInThisGame) 
		{
			bestResult = CharacterController.pointsInThisGame;
		}
		PlayerPrefs.SetInt("bestResult", bestResult);
		if (Social.localUser.authenticated) 
		{
			Social.ReportScore (bestResult, "YOUR_LEADERBOARD_ID", (bool success) => {
			});
		}
		text.text = string.Empty + bestResult;
	}
}
