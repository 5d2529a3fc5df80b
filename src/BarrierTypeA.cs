/*
 * Moves a barrier sideways at a speed tied to the shared AppParammeteres.gameSpeed, reverses it on
 * any trigger or collision, and picks its sprite from the saved "activatedBG" choice; any other
 * saved value keeps the prefab's sprite.
 */
using UnityEngine;

public class BarrierTypeA : MonoBehaviour 
{
	public Sprite[] barriersSprite;
	private float barrierSpeed;
	private float barrierSide;
	private float startBarrierSpeed = 2f;

	private SpriteRenderer sr;

	void Start () 
	{
		sr = GetComponent<SpriteRenderer>();

		if(PlayerPrefs.GetString("activatedBG") == "BG1")
		{
			sr.sprite = barriersSprite[0];
		}
		else if(PlayerPrefs.GetString("activatedBG") == "BG2")
		{
			sr.sprite = barriersSprite[1];
		}
		else if(PlayerPrefs.GetString("activatedBG") == "BG3")
		{
			sr.sprite = barriersSprite[2];
		}
		else if(PlayerPrefs.GetString("activatedBG") == "BG4")
		{
			sr.sprite = barriersSprite[3];
		}

		barrierSpeed = startBarrierSpeed;
		// Barriers right of x = 0 start moving right; at x = 0 or to the left they start moving
		// left.
		if(transform.position.x > 0)
		{
			barrierSide = 1f;
		}
		else
		{
			barrierSide = -1f;
		}
	}

	void FixedUpdate () 
	{
		GetComponent<Rigidbody2D>().velocity = new Vector2(barrierSpeed * barrierSide, 0);
		// The speed is refreshed after the velocity is set, so each step uses the previous step's
		// speed: 2 at gameSpeed 1, about 4 once gameSpeed nears 2.
		barrierSpeed = startBarrierSpeed * AppParammeteres.gameSpeed;
	}

	void OnTriggerEnter2D() 
	{
		barrierSide *= -1;
	}

	void OnCollisionEnter2D() 
	{
		barrierSide *= -1;
	}
}
