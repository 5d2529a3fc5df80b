/*
 * Shows the stored "gameScore" PlayerPrefs total in the attached Text when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class printfAllPoints : MonoBehaviour
{
	int points;


	private Text text;

	void Awake()
	{
		text = GetComponent<Text>();
	}

	void Start()
	{
		points = PlayerPrefs.GetInt("gameScore");
		text.text = string.Empty + points;
	}
}
