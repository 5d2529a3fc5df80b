/*
 * Each physics step sets this Image to the muted or the active sprite from the saved "muteMusic"
 * flag; values other than 0 or 1 leave it unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButtonIcon : MonoBehaviour 
{
	public Sprite activate;
	public Sprite deActive;
	private Image icon;

	void Start () 
	{
		icon = gameObject.GetComponent<Image>();
	}

	void FixedUpdate()
	{
		if(PlayerPrefs.GetInt("muteMusic") == 1)
		{
			icon.sprite = deActive;
		}
		else if(PlayerPrefs.GetInt("muteMusic") == 0)
		{
			icon.sprite = activate;
		}
	}
}
