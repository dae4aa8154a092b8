using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scenes that Unity would load: the objects, components, wiring, names, tags
/// and layers that the scripts look up. World units: the camera looks at the origin and shows
/// 17.8 x 10; the dojo's surface is at y -1.5 and the killbox lies below it.
/// </summary>
public static class Scenes
{
	public static readonly string[] Stages = { "LevelWater", "LevelIce", "LevelSpace", "LevelAir" };
	public const float DojoY = -1.5f, DojoHalfWidth = 4.5f, WrestlerSize = 1.5f;
	const float Far = 10000;

	// What the host shows, and tests look at, in the scene loaded last.
	public static Animator background;
	public static GameObject loading, dojo, youWin, youLose, results;
	public static Player player;
	public static ComputerEnemy enemy;
	public static RoundController roundController;
	public static Round[] rounds;
	public static TutorialController tutorial;

	public static void Register()
	{
		Engine.RegisterScene("LevelSelect", BuildLevelSelect);
		foreach (string stage in Stages)
			Engine.RegisterScene(stage, () => BuildStage(stage));

		for (int i = 0; i < 10; i++)
			Engine.RegisterResource("Numbers/" + i, new Sprite { name = i.ToString(), size = new Vector2(0.5f, 0.7f) });
		GameObject bubble = Engine.Asset("HitBubble");
		bubble.AddComponent<SpriteRenderer>();
		bubble.AddComponent<Animator>().stateLength = 0.5f;
		bubble.AddComponent<AnimationAutoDestroy>();
		Engine.RegisterResource("Prefabs/Props/HitBubble", bubble);
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.SetActive(active);
		return g;
	}

	static SpriteRenderer Sprite(string name, float x, float y, GameObject parent = null, bool active = true, float size = 1)
	{
		var renderer = Make(name, x, y, parent, active).AddComponent<SpriteRenderer>();
		renderer.sprite = new Sprite { name = name, size = new Vector2(size, size) };
		return renderer;
	}

	static TapButton Button(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		GameObject g = Make(name, x, y, parent);
		g.AddComponent<InputController>();
		g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return g.AddComponent<TapButton>();
	}

	static Camera MakeCamera()
	{
		GameObject g = Make("Main Camera", 0, 0);
		g.tag = "MainCamera";
		g.transform.localPosition = new Vector3(0, 0, -10);
		return g.AddComponent<Camera>();
	}

	static void BuildLevelSelect()
	{
		MakeCamera();
		background = Make("Background", 0, 0).AddComponent<Animator>();
		GameObject picker = Make("Level Select", 0, 0);
		picker.AddComponent<InputController>();
		LevelSelectController select = picker.AddComponent<LevelSelectController>();
		select.backgroundAnimator = background;
		select.logo = Sprite("Logo", 0, 2.5f, size: 4).gameObject;
		select.bars = Make("Bars", 0, -4);
		select.bars.transform.localScale = new Vector3(1, 0, 1);
		select.doubleTap = Sprite("Double Tap", 0, -1, select.bars).gameObject;
		select.loading = loading = Sprite("Loading", 0, 0, active: false).gameObject;
		select.arrowLeft = Button("Arrow Left", -7.5f, 0, 1.5f, 2);
		select.arrowRight = Button("Arrow Right", 7.5f, 0, 1.5f, 2);
		for (int i = 0; i < 4; i++)
			select.miniatureBackgrounds[i] = Sprite("Miniature " + (i + 1), -3 + 2 * i, -2);
	}

	static void BuildStage(string stage)
	{
		Camera camera = MakeCamera();
		camera.gameObject.AddComponent<CameraShake>().mainCamera = camera;
		camera.gameObject.AddComponent<CameraFreeze>();

		GameObject sfx = Make("SFX", 0, 0);
		foreach (string sound in new[] { "Idling", "Walking", "Jumping", "Pushing", "Dazed", "Bowing", "Winning", "Landing", "Gong", "Losing" })
			Make(sound, 0, 0, sfx).AddComponent<AudioSource>();
		sfx.AddComponent<SFXManager>();

		dojo = Make("Dojo", 0, DojoY);
		dojo.tag = "dojo";
		dojo.layer = LayerMask.NameToLayer("Dojo");
		dojo.AddComponent<EdgeCollider2D>().points = new[] { new Vector2(-DojoHalfWidth, 0), new Vector2(DojoHalfWidth, 0) };
		BuildSurroundings(stage);

		GameObject bars = Make("Stamina Bars", 0, 4);
		Image playerBar = Make("Player Stamina", -5, 0, bars).AddComponent<Image>();
		Image enemyBar = Make("Enemy Stamina", 5, 0, bars).AddComponent<Image>();
		player = Wrestler<Player>("Player", -2.6f, playerBar);
		enemy = Wrestler<ComputerEnemy>("Enemy", 2.6f, enemyBar);
		player.enemy = enemy;
		enemy.player = player;
		player.GetComponent<PushMovement>().wrestlerToPush = enemy;
		enemy.GetComponent<PushMovement>().wrestlerToPush = player;

		GameObject killbox = Make("Killbox", 0, DojoY - 1.5f);
		killbox.AddComponent<BoxCollider2D>().size = new Vector2(80, 1);

		// Rounds come before the RoundController, whose Start begins the first round.
		rounds = new Round[3];
		for (int i = 0; i < 3; i++)
		{
			Round round = rounds[i] = Make("Round " + (i + 1), -1 + i, 4.5f).AddComponent<Round>();
			round.roundText = Sprite("Round Text", 0, -2.5f, round.gameObject).gameObject;
			round.roundText.GetComponent<SpriteRenderer>().enabled = false;
			round.roundResultIndicator = Sprite("Round Result", 0, 0, round.gameObject).gameObject;
			round.roundResultIndicator.GetComponent<SpriteRenderer>().enabled = false;
			round.roundBackground = round.roundResultIndicator.GetComponent<SpriteRenderer>();
			round.roundTime = Make("Round Time", 0, -0.5f, round.gameObject, false);
			for (int digit = 0; digit < 4; digit++)
				Sprite("Digit " + digit, -0.3f + 0.2f * digit, 0, round.roundTime);
		}

		loading = Sprite("Loading", 0, 0, active: false).gameObject;
		results = Make("Results", 0, 0, active: false);
		Button("Return Button", 0, -3.8f, 3, 1, results).gameObject.AddComponent<ReturnButton>().loading = loading;

		roundController = Make("Round Controller", 0, 0).AddComponent<RoundController>();
		roundController.player = player;
		roundController.enemy = enemy;
		roundController.rounds = rounds;
		roundController.dojo = dojo;
		roundController.killbox = killbox.AddComponent<Killbox>();
		roundController.youWin = youWin = Sprite("You Win", 0, 1, active: false).gameObject;
		roundController.youLose = youLose = Sprite("You Lose", 0, 1, active: false).gameObject;
		roundController.results = results;
		roundController.resultWinText = Sprite("Result Win Text", 0, 2, results).gameObject;
		roundController.resultLoseText = Sprite("Result Lose Text", 0, 2, results).gameObject;
		roundController.resultLostAnimation = Sprite("Result Lost Animation", 0, 0, results).gameObject;
		roundController.resultBackground = Sprite("Result Background", 0, 0, results, false).gameObject;
		roundController.staminaBarsAnimator = bars.AddComponent<Animator>();
		roundController.backgroundMusic = Make("Music", 0, 0).AddComponent<AudioSource>();
		Bars letterbox = roundController.bars = Make("Bars", 0, 0).AddComponent<Bars>();
		letterbox.topBar = Make("Top Bar", 0, 4.5f, letterbox.gameObject);
		letterbox.bottomBar = Make("Bottom Bar", 0, -4.5f, letterbox.gameObject);
		letterbox.topBarSprite = Sprite("Top Bar Sprite", 0, 0, letterbox.topBar).gameObject;
		letterbox.bottomBarSprite = Sprite("Bottom Bar Sprite", 0, 0, letterbox.bottomBar).gameObject;

		GameObject overlay = Make("Tutorial", 0, 0);
		overlay.AddComponent<InputController>();
		tutorial = overlay.AddComponent<TutorialController>();
		tutorial.tutorialWalkSpriteRenderer = Sprite("Tutorial Walk", -4, 0, overlay);
		tutorial.tutorialPushSpriteRenderer = Sprite("Tutorial Push", 0, 0, overlay);
		tutorial.tutorialJumpSpriteRenderer = Sprite("Tutorial Jump", 4, 0, overlay);
		tutorial.tutorialPlayerSpritesSpriteRenderer = Sprite("Tutorial Players", 0, -2, overlay);
		tutorial.blackSpriteRenderer = Sprite("Tutorial Black", 0, 0, overlay, size: 20);
	}

	static T Wrestler<T>(string name, float x, Image staminaBar) where T : SumoWrestler, new()
	{
		GameObject g = Make(name, x, DojoY + WrestlerSize / 2);
		g.tag = name;
		g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name, size = new Vector2(WrestlerSize, WrestlerSize) };
		g.AddComponent<Animator>();
		g.AddComponent<CircleCollider2D>().radius = WrestlerSize / 2;
		g.AddComponent<WalkMovement>();
		g.AddComponent<JumpMovement>();
		g.AddComponent<DazeMovement>();
		g.AddComponent<BowMovement>();
		PushMovement push = g.AddComponent<PushMovement>();
		g.AddComponent<MovementManager>();
		T wrestler = g.AddComponent<T>();
		if (typeof(T) == typeof(Player))
			g.AddComponent<InputController>();
		wrestler.staminaBarFill = staminaBar;
		push.wrestler = wrestler;
		return wrestler;
	}

	/// <summary>What each stage adds around its dojo.</summary>
	static void BuildSurroundings(string stage)
	{
		switch (stage)
		{
		case "LevelWater":
			dojo.AddComponent<WaterDojo>();
			Sprite("Buoy", 6.5f, DojoY - 1).gameObject.AddComponent<Floating>();
			break;
		case "LevelIce":
			dojo.AddComponent<IceDojo>();
			Sprite("Melting Left", -DojoHalfWidth, DojoY);
			Sprite("Melting Right", DojoHalfWidth, DojoY);
			break;
		case "LevelSpace":
			dojo.AddComponent<MoonDojo>();
			GameObject meteor = Engine.Asset("Meteor");
			meteor.AddComponent<SpriteRenderer>();
			meteor.AddComponent<CircleCollider2D>();
			meteor.AddComponent<Meteor>();
			Make("Meteor Factory", 0, 0).AddComponent<MeteorFactory>().meteor = meteor;
			// Meteors start within x 0..17.8 and y -10..20, so the bounds frame all of that. They are
			// thick: a meteor that flew on while the tutorial paused physics is inside one when it resumes.
			MeteorBounds(-12 - Far / 2, 0, Far, 3 * Far);
			MeteorBounds(30 + Far / 2, 0, Far, 3 * Far);
			MeteorBounds(0, -14 - Far / 2, 3 * Far, Far);
			MeteorBounds(0, 24 + Far / 2, 3 * Far, Far);
			break;
		case "LevelAir":
			dojo.AddComponent<WaterDojo>();
			GameObject plane = Sprite("Airplane", 0, DojoY - 1.5f, size: 3).gameObject;
			plane.AddComponent<AirplaneMovement>();
			Sprite("Propellor", 2, 0, plane).gameObject.AddComponent<Propellor>();
			Sprite("Clouds", 0, 2, size: 10).gameObject.AddComponent<Clouds>();
			break;
		}
	}

	static void MeteorBounds(float x, float y, float width, float height)
	{
		GameObject g = Make("Meteor Bounds", x, y);
		g.tag = "meteorBounds";
		g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
	}
}
