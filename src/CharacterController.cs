/*
 * Drives the player: a tap sets an upward power, FixedUpdate turns it into vertical velocity and
 * decays it through gravity(), and the height reached gives the score. Update ends the run on a
 * fall far below the camera or a trigger hit, then hands over to AppParammeteres.ContinueOrEnd. It
 * shares the static startGame and needBlinking flags with AppParammeteres, and it fades out the
 * audio after a game over.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour 
{
	public GoogleAnalyticsV3 googleAnalytics;
	public static int pointsInThisGame;
	public GameObject pushAndDashText;

 	public bool flGameOver;
    public static bool needBlinking = false;

	private float vertPower;
	private float maxVertPower = 40f;

	private AppParammeteres param;
	private Collider2D characterCollider;
	private RubinSpawner rubinSpawner;
	private SpriteRenderer charSpriteRender;
	public Camera mCamera;


	//Character's color
	private SpriteRenderer sr;
	public Sprite[] characterSprite;

	//Blinking
	private float blinkingTimer;
	public float blinkTime = 0.2f;

	//Wait for game is over
	private float timer = 0.5f;

	//audio
	public AudioClip clip;
	private AudioSource source;
	private float volume;

 
	void Awake()
	{
		// needBlinking is static, so it keeps its value across scene loads unless it is cleared
		// here.
		needBlinking = false;
		source = GetComponent<AudioSource>(); 
		characterCollider = GetComponent<Collider2D>();
		charSpriteRender = GetComponent<SpriteRenderer>();
	}

	void Start () 
	{
		param = GameObject.Find("Main Camera").GetComponent<AppParammeteres>();

		sr = GetComponent<SpriteRenderer>();

		if(PlayerPrefs.GetString("activatedSkin") == "Skin1")
		{
			sr.sprite = characterSprite[0];
		}
		else if(PlayerPrefs.GetString("activatedSkin") == "Skin2")
		{
			sr.sprite = characterSprite[1];
		}
		else if(PlayerPrefs.GetString("activatedSkin") == "Skin3")
		{
			sr.sprite = characterSprite[2];
		}
		else if(PlayerPrefs.GetString("activatedSkin") == "Skin4")
		{
			sr.sprite = characterSprite[3];
		}

		volume = UIFunctions.origVolume;
		AudioListener.volume = volume;

		googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();

		rubinSpawner = GameObject.Find("RubinSpawner").GetComponent<RubinSpawner>();
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(!flGameOver)
			{
				vertPower = maxVertPower;

				if (volume > 0) {
					source.PlayOneShot(clip);

				}
			}
			if(AppParammeteres.startGame)
			{
				// With no braces this guards the next call, so the delayed collider re-enable
				// starts only while the collider is off, as it is after a continue.
				if(!characterCollider.isActiveAndEnabled)

				param.gameContinued();
			}
			if(!AppParammeteres.startGame)
			{
				AppParammeteres.startGame = true;
				pushAndDashText.SetActive(false);
			}
		}

		// Dropping more than 20 units below the camera ends the run.
		if(transform.position.y < mCamera.transform.position.y - 20)
		{
			flGameOver = true;
		}

		if(!flGameOver && !AppParammeteres.startGame)
		{
			gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
		}

		// After a continued run ends, gravity runs twice a frame so the fall is faster. Timer
		// starts at 0.5, so the background starts fading to dark grey after 0.2 s.
		if(flGameOver && param.isGameWasContinued)
		{
			gravity();
			gravity();
			if(timer < 0.3)
			{
				mCamera.backgroundColor = Color.Lerp(mCamera.backgroundColor, new Color((40f / 255f), (40f / 255f), (40f / 255f)), Time.deltaTime * 10);
			}
			timer -= Time.deltaTime;
		}

		// && binds tighter than ||: a first game over asks ContinueOrEnd at once, but after a
		// continue the call waits until the timer runs out.
		if(flGameOver && !param.isGameWasContinued || param.isGameWasContinued && timer < 0) 
		{
			param.ContinueOrEnd();
		}


		blinking();
	}

	void FixedUpdate() 
	{
		if(AppParammeteres.startGame)
		{
			gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, vertPower);		
			gravity();

			// Score is (y + 7) / 7 truncated, e.g. y = 14 gives 3. It only rises, and stops rising
			// after a game over.
			if(pointsInThisGame < (int)((gameObject.transform.position.y + 7) / 7) && !flGameOver)
			{
				pointsInThisGame = (int)((gameObject.transform.position.y + 7) / 7);
			}
		}

		if(flGameOver)
		{
			// Volume falls by 10% each physics step, e.g. 1 → 0.9 → 0.81.
			volume *= 0.9f;
			AudioListener.volume = volume;
		}
	}

	void blinking()
	{
		if(needBlinking)
		{
			blinkingTimer += Time.deltaTime;
			if(blinkingTimer >= blinkTime)
			{
				blinkingTimer = 0;
				// A disabled renderer reports not visible, so this flips the sprite on and off
				// every blinkTime seconds.
				if(charSpriteRender.isVisible)
				{
					charSpriteRender.enabled = false; 
				}
				else
				{
					charSpriteRender.enabled = true;
				}
			}
		}
	}

	

	/// <summary>
	/// Decays the power toward a fall. 40 is divided by 1.2 for about 21 calls until it is ≤ 1. It
	/// is then set to -1 and at once grows by 1.1 per call while it is still ≥ -20, which caps it
	/// near -22.
	/// </summary>
	void gravity()
	{
		if(vertPower > 1)
		{
			vertPower /= 1.2f;
		}
		else if(vertPower <= 1 && vertPower >= 0)
		{
			vertPower = -1;
		}

		if(vertPower < 0 && vertPower >= -20)
		{
			vertPower *= 1.1f;
		}
	}

    void OnTriggerEnter2D(Collider2D other)
    {
    	// A touched Rubin goes to the spawner and is harmless; any other trigger ends the game.
    	if(other.gameObject.name == "Rubin")
    	{
    		rubinSpawner.takeRubin(other.gameObject);
    	}
    	else
    	{
    		flGameOver = true;
    	}
    }

	/// <summary>
	/// The next gravity() call turns 0 into -1.1, so the character starts falling at once.
	/// </summary>
	public void zeroPower()
	{
		vertPower = 0;
	}
}
