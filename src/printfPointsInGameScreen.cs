/*
 * Shows the current points every frame, adding " RECORD" once they pass the best score read at
 * Awake. Each rise in points in the Game scene sets the parent's scale to 2, which then eases back
 * toward 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class printfPointsInGameScreen : MonoBehaviour
{

	private Text text;
	private int record;
	private int preScore;
	void Awake()
{
	text = GetComponent<Text>();
	record = PlayerPrefs.GetInt("bestResult");
}


	void Update()
	{
	if (preScore < CharacterController.pointsInThisGame && Application.loadedLevelName == "Game") 
	{
		preScore = CharacterController.pointsInThisGame;
		transform.parent.transform.localScale = new Vector3(2, 2, 2);
		changeScore();
	}
	if(CharacterController.pointsInThisGame <= record)
	text.text = CharacterController.pointsInThisGame + string.Empty;
	else if(CharacterController.pointsInThisGame > 0)
		text.text = CharacterController.pointsInThisGame + " RECORD";
		
	if ((transform.parent.transform.localScale.x > 1) && Application.loadedLevelName == "Game")
		changeScore();
	}

	void changeScore()
	{
		// Each call moves the scale deltaTime * 10 of the way to 1, about a sixth at 60 fps.
		transform.parent.transform.localScale = Vector3.Lerp(transform.parent.transform.localScale, 
			new Vector3(1, 1, 1), Time.deltaTime * 10);
	}
}
