/*
 * Like BarrierTypeA, but with a base speed of 4, and the starting direction is either random or
 * always right, chosen by randomSide rather than by position.
 */
using UnityEngine;

public class BarrierTypeB : MonoBehaviour 
{
	public Sprite[] barriersSprite;
	private float barrierSpeed;
	private float barrierSide;
	private float startBarrierSpeed = 4f;
	public bool randomSide = true;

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
		if(randomSide)
		{
			// The integer Random.Range(0, 2) gives 0 or 1; the check below turns 0 into -1, so the
			// direction is always ±1.
			barrierSide = Random.Range(0, 2);
		}
		else
		{
			barrierSide = 1;
		}

		if(barrierSide == 0)
		{
			barrierSide = -1f;
		}
	}

	void FixedUpdate () 
	{
		GetComponent<Rigidbody2D>().velocity = new Vector2(barrierSpeed * barrierSide, 0);
		// Speed is set after the velocity, so it lags one physics step: 4 at gameSpeed 1, about 8
		// near gameSpeed 2.
		barrierSpeed = startBarrierSpeed * AppParammeteres.gameSpeed;
	}

	void OnTriggerEnter2D() 
	{
		barrierSide *= -1;
	}

	void OnCollisionEnter2D() 
	{
		barrierSide *= -1;
	}}
