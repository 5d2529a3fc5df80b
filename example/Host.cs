// The start: it does the host's part of the engine. It builds each scene's objects in code, wires
// the buttons as the editor would, loads "Home" and runs frames on commands read from standard
// input, one a line, until the input ends or the game quits.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Constructing the host boots the engine and loads Home, so the first command already finds Home
// built and awake. Start runs only in the first frame.
var host = new Host(Console.WriteLine);
// Engine.quit is checked before each read, so a frame that calls Application.Quit stops the loop
// without reading another line. End of input gives a null line, which also ends it.
for (string line; !Engine.quit && (line = Console.ReadLine()) != null; )
	host.Command(line);

public class Host
{
	/// <summary>
	/// The same sink is handed to Engine.Boot as the log, so Debug.Log messages and the replies of
	/// show and look come out in one stream, in order.
	/// </summary>
	readonly Action<string> output;

	public Host(Action<string> output)
	{
		this.output = output;
		// Boot must come first: it puts every static field back to its first value and makes a new
		// scene table, so scenes registered before it would be lost.
		Engine.Boot(output);
		Engine.scenes["Home"] = Home;
		Engine.scenes["Game"] = Game;
		Engine.scenes["Result"] = Result;
		Engine.scenes["Shop"] = Shop;
		Engine.scenes["Info"] = Info;
		Engine.Load("Home");
	}

	public void Run(params string[] lines)
	{
		// TakeWhile checks quit again before each line, so the lines after the one that quits are
		// skipped.
		foreach (var line in lines.TakeWhile(_ => !Engine.quit))
			Command(line);
	}

	/// <summary>
	/// tap, back, click NAME, touch NAME (each then one frame), frames N, show, look NAME;
	/// blank lines and lines from # on are passed over.
	/// </summary>
	public void Command(string line)
	{
		// Example: "click Main Camera # note" is cut at '#' and trimmed to "click Main Camera".
		// The split allows at most two parts, giving "click" and the name "Main Camera", spaces
		// kept.
		var words = line.Split('#')[0].Trim().Split(' ', 2);
		// A command given without an argument gets an empty name; "frames" with no number then
		// fails in int.Parse.
		string name = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "": break;
			// Engine.Frame clears both flags at its end, so Input reports the press during exactly
			// this one frame.
			case "tap": Engine.mouseDown = true; Engine.Frame(); break;
			case "back": Engine.escapeDown = true; Engine.Frame(); break;
			// The click runs as the frame's events: after Start and the fixed steps, and before
			// Update.
			case "click": Engine.Frame(() => Click(name)); break;
			case "touch": Engine.Frame(() => Touch(name)); break;
			case "frames":
				// A count of zero or less runs no frame, and the loop stops early once a frame
				// sets quit.
				for (int i = int.Parse(name); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				break;
			case "show":
				output("scene " + Application.loadedLevelName);
				// Only texts that are active and enabled are listed, in the order their objects
				// were added to the scene.
				foreach (var text in Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t && t.isActiveAndEnabled))
					output("  " + text.gameObject.name + ": " + text.text);
				break;
			case "look": Look(name); break;
			default: output("unknown command: " + line); break;
		}
	}

	void Click(string name)
	{
		// Find sees only active objects, so a hidden button is reported as missing. The ?. turns a
		// missing object into a null button, which the bool test below rejects.
		var button = GameObject.Find(name)?.GetComponent<Button>();
		if (button && button.enabled)
			button.onClick.Invoke();
		else
			output("no active, enabled button " + name);
	}

	/// <summary>
	/// The ball touches the first active object so named: both get OnTriggerEnter2D with the
	/// other's collider. A collider that is off touches nothing.
	/// </summary>
	void Touch(string name)
	{
		// The ball is always looked up as "CharacterA", so outside the Game scene every touch
		// reports that there is nothing to touch.
		var ball = GameObject.Find("CharacterA");
		var other = GameObject.Find(name);
		if (!ball || !other)
			output("nothing to touch: " + name);
		else if (ball.GetComponent<Collider2D>().enabled)
		{
			// The ball gets the message first. An object with no Collider2D passes null to the
			// ball.
			ball.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
			other.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
		}
	}

	void Look(string name)
	{
		// This searches all scene objects, inactive ones included, so look can report an object as
		// inactive. Prefabs have been taken out of the scene and are not found.
		var found = Engine.objects.FirstOrDefault(o => o.name == name);
		if (found == null)
		{
			output("no object " + name);
			return;
		}
		// A SpriteRenderer's sprite is preferred; the Image's sprite is used only when there is no
		// renderer or it has no sprite.
		var sprite = found.GetComponent<SpriteRenderer>()?.sprite ?? found.GetComponent<Image>()?.sprite;
		var camera = found.GetComponent<Camera>();
		// Example: right after Game loads, "look Background1" prints "Background1: inactive,
		// position (0.00, 0.00, 0.00)".
		output(name + ": " + (found.activeInHierarchy ? "active" : "inactive") + ", position " + found.transform.position
			+ (sprite ? ", sprite " + sprite.name : string.Empty)
			+ (camera ? ", colour " + camera.backgroundColor : string.Empty)
			+ string.Concat(found.components.OfType<Behaviour>().Where(b => !b.enabled).Select(b => ", " + b.GetType().Name + " off"))
			+ string.Concat(found.transform.children.Select(c => ", " + c.gameObject.name + (c.gameObject.activeSelf ? " on" : " off"))));
	}

	static GameObject Make(string name, Transform parent = null)
	{
		var made = new GameObject(name);
		// Setting the parent also adds the object to the parent's children, which Look lists and
		// activeInHierarchy follows.
		made.transform.parent = parent;
		return made;
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so everything made here
	/// belongs to the scene being loaded.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

	/// <summary>
	/// Gives four sprites numbered from 1: Art("ball") gives ball1, ball2, ball3 and ball4.
	/// </summary>
	static Sprite[] Art(string name) => Enumerable.Range(1, 4).Select(i => new Sprite { name = name + i }).ToArray();

	static Button Button(string name, Action click, Transform parent = null)
	{
		var button = Add<Button>(name, parent);
		button.onClick.AddListener(click);
		return button;
	}

	/// <summary>
	/// In each scene the camera and UIFunctions share the object "Main Camera", and the scene's
	/// buttons call into that UIFunctions.
	/// </summary>
	static UIFunctions MainCamera()
	{
		var ui = Add<UIFunctions>("Main Camera");
		ui.gameObject.AddComponent<Camera>();
		return ui;
	}

	void Home()
	{
		var ui = MainCamera();
		Add<Text>("PlayLabel").gameObject.AddComponent<printfPlayOnHome>();
		var clickSound = Make("ButtonSound");
		clickSound.AddComponent<AudioSource>();
		var sound = clickSound.AddComponent<ButtonClickSound>();
		sound.buttonPush = new AudioClip { name = "button" };
		// Each button gets the click sound as its first listener and its action second, so the
		// sound is logged before the action runs.
		foreach (var (name, click) in new (string, Action)[] { ("Play", ui.LaucnhGame), ("Sound", ui.soundButton),
			("Leaderboard", ui.showLeaderBoard), ("Twitter", ui.shareInTwitter), ("Facebook", ui.shareInFaceBook),
			("Rate", ui.openRatingApp), ("NoAds", ui.openFreeAdsVersion), ("Shop", ui.openShop) })
			Button(name, sound.playSoundForButton).onClick.AddListener(click);
		// The "Sound" button was just made and is active, so Find returns it; the Image and the
		// icon script go on that same object.
		var soundButton = GameObject.Find("Sound");
		soundButton.AddComponent<Image>();
		var icon = soundButton.AddComponent<SoundButtonIcon>();
		icon.activate = new Sprite { name = "sound-on" };
		icon.deActive = new Sprite { name = "sound-off" };
		Add<GPGSAutentificator>("GPGSAutentificator");
		Add<Appsflyer>("Appsflyer");
	}

	void Game()
	{
		// SaveForAds and NoThanks are children of ContinueMenu, so hiding the menu hides them as
		// well.
		var menu = Add<ContinueMenu>("ContinueMenu").transform;
		var save = Add<Button>("SaveForAds", menu);
		Add<Text>("SaveForAdsButtonText", save.transform).gameObject.AddComponent<ContinueButtonText>();
		var noThanks = Add<Button>("NoThanks", menu);
		var hint = Add<Text>("Push&Dash");
		hint.text = "Push&Dash";
		Add<Text>("Score", Make("ScoreFrame").transform).gameObject.AddComponent<printfPointsInGameScreen>();
		Add<GoogleAnalyticsV3>("GAv3");
		var spawner = Add<RubinSpawner>("RubinSpawner");
		// The Rubin is a prefab outside the scene; the spawner copies it when it starts.
		spawner.rubinPrefab = Prefab("Rubin");

		var ball = Make("CharacterA");
		var ballSprite = ball.AddComponent<SpriteRenderer>();
		ball.AddComponent<Collider2D>();
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<AudioSource>();
		var controller = ball.AddComponent<CharacterController>();
		controller.characterSprite = Art("ball");
		// The ball shows the first of its four sprites at the start.
		ballSprite.sprite = controller.characterSprite[0];
		controller.clip = new AudioClip { name = "jump" };
		controller.pushAndDashText = hint.gameObject;
		spawner.player = ball;

		var ui = MainCamera();
		ui.transform.position = new Vector3(0, 0, -10);
		controller.mCamera = ui.GetComponent<Camera>();
		var follow = ui.gameObject.AddComponent<cameraController>();
		follow.target = ball;
		follow.BGColor = new[] { new Color(0.1f, 0.1f, 0.3f), new Color(0.1f, 0.3f, 0.1f), new Color(0.3f, 0.1f, 0.1f), new Color(0.3f, 0.3f, 0.3f) };
		// Four background objects are made, matching the four colours in number, and all start
		// inactive.
		follow.BGs = Enumerable.Range(1, 4).Select(i => Make("Background" + i)).ToArray();
		foreach (var background in follow.BGs)
			background.SetActive(false);
		var param = ui.gameObject.AddComponent<AppParammeteres>();
		// The continue menu's two buttons call AppParammeteres on the camera object.
		save.onClick.AddListener(param.Continue);
		noThanks.onClick.AddListener(param.GameOver);

		var level = Add<LevelGeneration>("LevelGeneration");
		level.BarrierTypeA = Prefab("BarrierTypeA");
		// Only types A and B get a Rigidbody2D, so only copies of these move by their velocity in
		// the engine's fixed steps.
		level.BarrierTypeA.AddComponent<Rigidbody2D>();
		level.BarrierTypeA.AddComponent<BarrierTypeA>().barriersSprite = Art("barrierA");
		level.BarrierTypeB = Prefab("BarrierTypeB");
		level.BarrierTypeB.AddComponent<Rigidbody2D>();
		level.BarrierTypeB.AddComponent<BarrierTypeB>().barriersSprite = Art("barrierB");
		level.BarrierTypeC = Prefab("BarrierTypeC");
		level.BarrierTypeC.AddComponent<BarrierTypeC>();
		level.BarrierTypeD = Prefab("BarrierTypeD");
		level.BarrierLineTypeA = Prefab("BarrierLineTypeA");
		level.BarrierLineTypeB = Prefab("BarrierLineTypeB");
		foreach (var barrier in new[] { level.BarrierTypeA, level.BarrierTypeB, level.BarrierTypeC, level.BarrierTypeD, level.BarrierLineTypeA, level.BarrierLineTypeB })
			barrier.AddComponent<ReplaceBarrier>();

		Add<FallDrops>("FallDrops").player = ball;
		Add<ContinueGameAfterVideoAds>("ContinueGameAfterVideoAds");
	}

	/// <summary>
	/// A prefab with a blank sprite of its own name and a collider.
	/// </summary>
	static GameObject Prefab(string name)
	{
		// Make puts the object in the scene, and Engine.Prefab takes it out again. Find and Look
		// then miss it and frames don't run its scripts, but Instantiate still copies the
		// components added below.
		var prefab = Engine.Prefab(Make(name));
		prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		prefab.AddComponent<Collider2D>();
		return prefab;
	}

	void Result()
	{
		var ui = MainCamera();
		Add<Text>("BestScore").gameObject.AddComponent<printfBestScore>();
		Add<Text>("AllPoints").gameObject.AddComponent<printfAllPoints>();
		Button("Restart", ui.Restart);
		Button("Home", ui.GoHome);
		Button("Leaderboard", ui.showLeaderBoard);
		Button("Twitter", ui.shareInTwitter);
		Button("Facebook", ui.shareInFaceBook);
	}

	void Shop()
	{
		var ui = MainCamera();
		foreach (var kind in new[] { "BG", "Skin" })
		{
			for (int i = 0; i < 4; i++)
			{
				// This makes BG1 to BG4 and Skin1 to Skin4, costing 0, 50, 100 and 150. Each Price
				// text shows the same number as the cost.
				var item = Add<Button>(kind + (i + 1)).gameObject;
				item.AddComponent<ButtonInShop>().cost = i * 50;
				// Each shop item gets three child objects as well as its price text.
				Make("Photo", item.transform);
				Make("UnknownPhoto", item.transform);
				Make("ActivateFlag", item.transform);
				Add<Text>("Price", item.transform).text = (i * 50).ToString();
			}
		}
		Button("Home", ui.GoHome);
	}

	void Info()
	{
		// The Info scene holds only a camera and a Home button.
		Button("Home", MainCamera().GoHome);
	}
}
