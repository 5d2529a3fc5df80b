/*
 * Keeps a marker above the player that slides down once play starts; each time the player reaches
 * it, the saved gameScore rises by one and the marker jumps 100–250 units higher.
 */
using UnityEngine;

public class FallDrops : MonoBehaviour 
{
	private float minRange;
	private float maxRange;

	public GameObject player;

	void Start () 
	{
		minRange = 100;
		maxRange = 250;

		setPosition();
	}

	void FixedUpdate () 
	{
		if(AppParammeteres.startGame)
		{
			// x is held at 0 and z at 5; the marker sinks 0.1 units each physics step.
			gameObject.transform.position = new Vector3(0, transform.position.y - 0.1f, 5f);
		}

		if(player.transform.position.y >= transform.position.y)
		{
			PlayerPrefs.SetInt("gameScore", PlayerPrefs.GetInt("gameScore") + 1);
			setPosition();
		}
	}

	void setPosition()
	{
		transform.position = new Vector3(0, transform.position.y + Random.Range(minRange, maxRange), 5f);
	}

}
