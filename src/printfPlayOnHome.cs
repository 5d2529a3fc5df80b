/*
 * Sets the attached Text to a Russian play label when the system language is Russian, and to
 * "PLAY" otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class printfPlayOnHome : MonoBehaviour
{
	private Text text;

	void Awake()
	{
		text = GetComponent<Text>();
	}

	void Start()
	{
		if (Application.systemLanguage == SystemLanguage.Russian) 
		{
			
			text.text = "ИГРАТЬ";
		} 
		else 
		{
			text.text = "PLAY";
		}
	}
}
