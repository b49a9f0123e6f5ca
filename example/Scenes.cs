/*
 * Builds each scene the host can load. Register maps scene names to builder methods, which
 * Engine.LoadScene runs with waking held off before it wakes every root object. Builders create
 * objects through Obj and its helpers, attach the game's scripts and fill the public fields those
 * scripts read. Prefab marks hierarchies that stay out of the live scene until they are cloned.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of each scene: its objects, the game's scripts on them and the inspector values
/// that the scripts read. Art is a blank placeholder named after its field.
/// </summary>
public static class Scenes
{
	public static Material Skybox = new Material { name = "Skybox" };

	/// <summary>
	/// A name missing here makes the lookup in Engine.LoadScene throw KeyNotFoundException, which
	/// the catch in Program.Command does not cover.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["splash"] = Splash;
		Engine.Scenes["menuscreen"] = Menu;
		Engine.Scenes["LoadingScene"] = LoadingScene;
		Engine.Scenes["testing"] = Testing;
		Engine.Scenes["uitest"] = UITestScene;
	}

	/// <summary>
	/// The parent is set first, then the position: the position setter turns x, y, z into a local
	/// offset from the parent, so the arguments are world coordinates at the time of the call.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// mPrefab makes every object under this root fail Live, so they are all skipped by Find,
	/// updates, triggers and Awake. Clones made by Instantiate do not copy the flag, so they are
	/// live.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.MakePrefab();
		return go;
	}

	/// <summary>
	/// Engine.Overlap builds the collider's box from lossyScale, so size is the edge of its
	/// collision cube, for example 3 for STAR.
	/// </summary>
	static GameObject Solid(GameObject go, float size = 1)
	{
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>();
		go.transform.localScale = new Vector3(size, size, size);
		return go;
	}

	/// <summary>
	/// The object is deactivated right after creation, before any script is added, so nothing under
	/// it wakes until SetActive(true).
	/// </summary>
	static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The MainCamera tag lets FindWithTag find this object. z is -10 by default, and -65 in
	/// Testing so the camera sits 3 units behind the player at -62.
	/// </summary>
	static GameObject MainCamera(float z = -10)
	{
		GameObject camera = Obj("Main Camera", null, 0, 1, z);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		return camera;
	}

	static GameObject Screen(string name)
	{
		GameObject screen = Prefab(name);
		screen.AddComponent<Canvas>();
		return screen;
	}

	/// <summary>
	/// Testing uses this twice: once for a live countdown in the scene and once for the prefab
	/// handed to tcamramove.
	/// </summary>
	static GameObject CountDown(GameObject go)
	{
		go.tag = "CountDown";
		go.AddComponent<TextMesh>();
		go.AddComponent<CountDown>()._fTimeDelay = 0.8f;
		return go;
	}

	static void Splash()
	{
		MainCamera();
		GameObject sound = Prefab("SoundHandler");
		SoundHandler handler = sound.AddComponent<SoundHandler>();
		// Fills every public AudioClip field with a blank clip named after the field. _audCount is
		// an array, so this loop skips it, and the next lines give it four clips.
		foreach (FieldInfo field in typeof(SoundHandler).GetFields())
		{
			if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(handler, new AudioClip { name = field.Name });
			}
		}
		handler._audCount = new AudioClip[4];
		for (int i = 0; i < 4; i++)
		{
			handler._audCount[i] = new AudioClip { name = "_audCount" + i };
		}
		GameObject external = Obj("ExternalHandler");
		external.AddComponent<UnityInteractor>()._fTimeGapForEachAd = 30;
		GameObject splash = Obj("Splash");
		splash.AddComponent<SpriteRenderer>();
		LoadingScreen loading = splash.AddComponent<LoadingScreen>();
		loading._goSoundHandler = sound;
		loading._goExternalHandler = external;
	}

	static void Menu()
	{
		MainCamera();
		GameObject carousel = Prefab("JetSelection");
		JetSelection selection = carousel.AddComponent<JetSelection>();
		selection._fRadius = 3;
		selection._vSize = new Vector3(1, 1, 1);
		selection._fInitialObjRot = 90;
		// Adds five jet prefabs, Jet1 to Jet5, to the carousel list in that order.
		for (int i = 1; i <= 5; i++)
		{
			GameObject jet = Prefab("Jet" + i);
			jet.AddComponent<SelectionJet>();
			selection._goSelectionItemList.Add(jet);
		}
		GameObject menu = Prefab("MainMenu");
		MainMenu main = menu.AddComponent<MainMenu>();
		// The buttons are children of the menu so that Engine.Click, walking up from the clicked
		// object, reaches the MainMenu script. Find reaches them only once the prefab has been
		// cloned into the scene.
		foreach (string button in new[] { "Easy", "Medium", "Hard", "Help", "GameCenterBtn" })
		{
			Obj(button, menu);
		}
		main._goSoundOn = Obj("SoundOnBtn", menu);
		main._goSoundOff = Obj("SoundOffBtn", menu);
		main._goAccON = Obj("AccOnBtn", menu);
		main._goAccOFF = Obj("AccOffBtn", menu);
		main._goJetSelection = carousel;
		GameObject help = Prefab("Instruction");
		help.AddComponent<Instruction>();
		Obj("CloseButton", help);
		Obj("UIHandler").AddComponent<UIHandler>()._lsUIList.AddRange(new[] { menu, help });
		Obj("Skybox").AddComponent<SkyBoxColorChange>()._matSkyBox = Skybox;
		AdjustSizeandPositionUI title = Obj("Title", null, 3, 2, 0).AddComponent<AdjustSizeandPositionUI>();
		title._bAdjustSizeAccordingToScreen = true;
		title._bAdjustPositionAccordingToScreen = true;
		Obj("MainMenu1").AddComponent<MainMenu1>();
	}

	static void LoadingScene()
	{
		MainCamera();
		Obj("Loading").AddComponent<Loading>();
	}

	static void Testing()
	{
		GameObject camera = MainCamera(-65);
		score distance = camera.AddComponent<score>();
		distance.fontsize = new GUIStyle();
		tcamramove follow = camera.AddComponent<tcamramove>();

		GameObject player = Solid(Obj("player", null, 0, 0.4f, -62));
		player.tag = "Player";
		// FreezePositionY makes Engine.Frame drop vertical velocity, so the player stays at height
		// 0.4.
		player.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
		GameObject[] models = new GameObject[5], introModels = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Each model starts at the player's own position, so its local offset is zero and it
			// moves with the player. All five begin inactive.
			models[i] = Inactive(Obj("Jet" + (i + 1), player, 0, 0.4f, -62));
		}
		WheelDestroy wheels = player.AddComponent<WheelDestroy>();
		wheels.player = player;
		// Offsets from the player work out to (0, -0.2, 0.5) for this wheel and (±0.3, -0.2, -0.2)
		// for the other two, one ahead and two behind along z.
		wheels.Wheel1 = Obj("Wheel1", player, 0, 0.2f, -61.5f);
		wheels.Wheel1.transform.eulerAngles = new Vector3(270, 0, 0);
		wheels.Wheel2 = Obj("Wheel2", player, -0.3f, 0.2f, -62.2f);
		wheels.Wheel3 = Obj("Wheel3", player, 0.3f, 0.2f, -62.2f);
		wheels.Wheel3.transform.eulerAngles = new Vector3(0, 0, 359);

		GameObject tempJet = Obj("TempJet", null, 0, 0.4f, -64.5f);
		tempJet.AddComponent<Rigidbody>();
		for (int i = 0; i < 5; i++)
		{
			// TempJet stands 2.5 units behind the player with its five intro models inactive under
			// it. Tempjet receives both arrays, where index 0 to 4 holds Jet1 to Jet5.
			introModels[i] = Inactive(Obj("IntroJet" + (i + 1), tempJet, 0, 0.4f, -64.5f));
		}
		Tempjet intro = tempJet.AddComponent<Tempjet>();
		intro._arrJets = introModels;
		intro._arrPlayerJets = models;

		Obj("HUDCamera").AddComponent<Camera>();
		GameObject gameLight = Obj("GameLight", null, 0, 10, 0);
		gameLight.AddComponent<Light>();
		GameObject headlight = Obj("Headlight", player, 0, 0.4f, -61);
		headlight.AddComponent<Light>();
		GameObject healthBar = Obj("HealthBar", null, -5, 4, 0);
		ProgressBar fuel = healthBar.AddComponent<ProgressBar>();
		fuel._goProgressObj = Obj("FuelImage", healthBar, -5, 4, 0);
		fuel._goProgressObj.AddComponent<Renderer>();

		GameObject sun = Obj("Sun", null, 0, 3, 300);
		sun.AddComponent<SpriteRenderer>();
		SunScript sunScript = sun.AddComponent<SunScript>();
		sunScript._goSun = sun;
		sunScript._goplayer = player;
		sunScript._goGamelight = gameLight;
		sunScript._goHeadLight = headlight;
		sunScript._goHealthBar = healthBar;
		sunScript._matCamraskybox = Skybox;

		// The countdown and the stage text sit 4 units ahead of the player on z, at heights 2 and
		// 3.
		CountDown(Obj("CountDown", null, 0, 2, -58));
		GameObject stage = Obj("Stage", null, 0, 3, -58);
		stage.AddComponent<TextMesh>();
		stage.AddComponent<Stagelevel>()._iStageNo = 1;

		GameObject pivot = Obj("IntroPivot", null, 0, 0, -62);
		FlightIntroduction flight = pivot.AddComponent<FlightIntroduction>();
		flight._goMainCam = camera;
		flight._goSpotLight = Obj("SpotLight", null, 0, 5, -62);
		flight._goSpotLight.AddComponent<Light>();
		flight._goSubCam = Obj("SubCam", pivot, 0, 2, -70);
		flight._goSubCam.AddComponent<Camera>();
		SubCam subCam = flight._goSubCam.AddComponent<SubCam>();
		subCam._goCamMain = camera;
		subCam.target = player.transform;

		GameObject radar = Obj("Radar", null, 6, 4, 0);
		radar.AddComponent<Renderer>();
		radar.AddComponent<radarScript>();
		GameObject hangar = Obj("Hangar", null, 10, 0, 50);
		hangar.AddComponent<Renderer>();
		hangar.AddComponent<backgroundDelete>();

		GameObject explosion = Prefab("Explosion"), jetExplosion = Prefab("JetExplosion");
		GameObject addScore = Prefab("AddScore");
		addScore.AddComponent<TextMesh>().text = "+500";
		addScore.AddComponent<actionmove>();
		// No field here refers to the STAR prefab; it can only be reached through the key
		// prefabs/STAR in Resources.Assets.
		GameObject star = Solid(Prefab("STAR"), 3);
		star.tag = "powerup";
		star.AddComponent<PowerupRotaion>();
		Resources.Assets["prefabs/STAR"] = star;
		powerup power = player.AddComponent<powerup>();
		power._goExplosion = explosion;
		power._goAddScore = addScore;
		power._goSun = sun;
		power._goLight = gameLight;

		GameObject enemies = Prefab("EnemyManager");
		spawnenimies spawner = enemies.AddComponent<spawnenimies>();
		// All ten obstacle prefabs share the same two explosion prefabs, and the second argument
		// sets each obstacle's scale.
		spawner.enemies1 = Obstacle("Block1", 1, explosion, jetExplosion);
		spawner.enemies2 = Obstacle("Block2", 1, explosion, jetExplosion);
		spawner._goObstacle = Obstacle("Wall1", 1, explosion, jetExplosion);
		spawner._goObstacle2 = Obstacle("Wall2", 1, explosion, jetExplosion);
		spawner._goSphere = Obstacle("Sphere", 2.5f, explosion, jetExplosion);
		spawner._goTree1 = Obstacle("Tree1", 4, explosion, jetExplosion);
		spawner._goTree2 = Obstacle("Tree2", 4, explosion, jetExplosion);
		spawner._goFatree1 = Obstacle("FallTree1", 4, explosion, jetExplosion);
		spawner._goFatree2 = Obstacle("FallTree2", 4, explosion, jetExplosion);
		spawner.Pyramid = Obstacle("Pyramid", 3, explosion, jetExplosion);

		testing flying = player.AddComponent<testing>();
		flying._goHeadlight = headlight;
		flying._EnemyManager = enemies;
		flying.tiltAnglez = 30;
		flying.tiltAngley = 20;
		flying.smooth = 1;
		flying._goHealthBar = healthBar;
		flying._goSun = sun;
		flying._goJetExplosion = jetExplosion;
		flying._goHealthBarImage = fuel._goProgressObj;

		follow.target = player.transform;
		follow.player = player;
		follow._goTextCount = CountDown(Prefab("CountDown"));

		// Screen returns a prefab with a Canvas, so HUD, Pause and GameOver stay out of the scene
		// until cloned. The UIHandler holds the three in this order.
		GameObject hud = Screen("HUDUImanger");
		GameHUD gameHud = hud.AddComponent<GameHUD>();
		gameHud._goScorelabel = Obj("ScoreLabel", hud);
		gameHud._goScorelabel.AddComponent<Text>();
		gameHud._goPauseButton = Obj("PauseButton", hud);
		gameHud._goMissileBtn = Obj("Missilebutton", hud);
		Obj("ViewButton", hud);
		GameObject pause = Screen("Pause");
		pause.AddComponent<Pause>();
		foreach (string button in new[] { "playbutton", "RestartButton", "Homebutton" })
		{
			Obj(button, pause);
		}
		GameObject gameOver = Screen("GameOver");
		Gameover over = gameOver.AddComponent<Gameover>();
		over._goShowScore = Obj("ScoreText", gameOver);
		over._goShowScore.AddComponent<Text>();
		Obj("Homebutton", gameOver);
		Obj("Restartbutton", gameOver);
		Obj("UIHandler").AddComponent<UIHandler>()._lsUIList.AddRange(new[] { hud, pause, gameOver });
	}

	/// <summary>An obstacle whose fall wall and fall tree stand to its left and right.</summary>
	static GameObject Obstacle(string name, float size, GameObject explosion, GameObject jetExplosion)
	{
		GameObject obstacle = Solid(Prefab(name));
		Enemy enemy = obstacle.AddComponent<Enemy>();
		enemy.explosion = explosion;
		enemy.JetExplosion = jetExplosion;
		enemy._goFalWall = Solid(Obj("FallWall", obstacle, -1.5f, 0, 0));
		enemy._goFalWall.AddComponent<EnemyCollision>();
		enemy._goFtree = Solid(Obj("FallTree", obstacle, 1.5f, 0, 0));
		enemy._goFtree.AddComponent<EnemyCollision>();
		enemy._goFalWall.transform.localScale = enemy._goFtree.transform.localScale = new Vector3(0.4f, 1, 0.4f);
		// The obstacle is scaled last, after its side pieces exist at local x -1.5 and 1.5, so
		// their offsets scale with it. With size 4, as for Tree1, the pieces end up 6 units from
		// the centre and measure 1.6 by 4 by 1.6.
		obstacle.transform.localScale = new Vector3(size, size, size);
		return obstacle;
	}

	static void UITestScene()
	{
		MainCamera();
		GameObject ui = Obj("UIHandler");
		// These MainMenu and SecondScreen objects are bare prefabs with no scripts, separate from
		// the MainMenu of the Menu scene.
		ui.AddComponent<UIHandler>()._lsUIList.AddRange(new[] { Prefab("MainMenu"), Prefab("SecondScreen") });
		ui.AddComponent<UITest>();
		Obj("menuscreen").AddComponent<menuscreen>();
		GameObject jet = Obj("Jet", null, 3, 0, 0);
		jet.AddComponent<Jetrotaion>();
		Obj("TouchCamera", null, 3, 1, -5).AddComponent<TouchInput>()._trsJet = jet.transform;
	}
}
