/*
 * Plays the buttonPush clip once through this object's AudioSource when a UI button calls it.
 */
using UnityEngine;


public class ButtonClickSound : MonoBehaviour
{
	public AudioClip buttonPush;
	
	private AudioSource source;

	void Awake()
	{
		source = GetComponent<AudioSource>();
	}

	public void playSoundForButton()
	{
		source.PlayOneShot(buttonPush);
	} 
}
