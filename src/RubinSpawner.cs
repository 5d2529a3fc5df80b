using UnityEngine;

public class RubinSpawner : MonoBehaviour 
{
	private float minRange;
	private float maxRange;

	public GameObject player;
	public GameObject rubinPrefab;

	private GameObject rubin;

	void Start () 
	{
		minRange = 30;
		maxRange = 100;

		rubin = (GameObject)Instantiate(rubinPrefab, player.transform.position, Quaternion.identity);
		// CharacterController tells a Rubin from a barrier by this name.
		rubin.name = "Rubin";
		setPosition(rubin);
	}

	void FixedUpdate () 
	{
		// A Rubin the player has passed by 20 units is moved ahead again.
		if(player.transform.position.y > rubin.transform.position.y + 20)
		{
			setPosition(rubin);
		}
	}

	/// <summary>
	/// Called by CharacterController when the player touches a Rubin: one more Rubin is kept in
	/// PlayerPrefs, and the Rubin moves ahead.
	/// </summary>
	public void takeRubin(GameObject touchedRubin)
	{
		PlayerPrefs.SetInt("Rubins", PlayerPrefs.GetInt("Rubins") + 1);
		setPosition(touchedRubin);
	}

	void setPosition(GameObject target)
	{
		target.transform.position = new Vector3(0, player.transform.position.y + Random.Range(minRange, maxRange), 0);
	}
}
