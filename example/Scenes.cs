/*
 * Builds every scene in code and registers each builder with Host under its level name. Host.Load
 * later runs the builder while Host.building is set, so no Awake runs until the whole scene
 * exists; only then are the active roots woken. Builders create objects through Make, attach the
 * game's scripts and fill in the fields those scripts read. Objects handed to Host.MakePrefab
 * leave the scene and serve only as originals for Instantiate. All twelve numbered levels share
 * the one board that Level builds and differ only by their number.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, built in code with the field values a scene would hold. No art: a blank
/// Material and named AudioClips stand in for it.
/// </summary>
public static class Scenes {

	static readonly string[] Colours = { "Red", "Blue", "Purple", "Green", "Yellow" };

	public static void Register()
	{
		Host.AddLevel("Level0", Level0);
		Host.AddLevel("Howto", Howto);
		// An empty builder: loading Achievements leaves a scene with no objects.
		Host.AddLevel("Achievements", () => { });
		for (int n = 1; n <= 12; n++) {
			// A for loop has one variable for all its passes, so lambdas that captured n would all
			// see 13 after the loop ends. The copy gives Level1 the value 1 and Level12 the value
			// 12.
			int level = n;
			Host.AddLevel("Level" + n, () => Level(level));
		}
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		// Every object lies on the y = 0 plane, and the board uses x and z. The Transform keeps
		// only one world position, so setting the parent afterwards never moves the object.
		g.transform.position = new Vector3(x, 0, z);
		if (parent != null) {
			g.transform.parent = parent.transform;
		}
		return g;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<UILabel>();
	}

	static AudioSource Audio(GameObject g)
	{
		return g.AddComponent<AudioSource>();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static void Level0()
	{
		GameObject g = Make("MainMenu");
		MainMenu menu = g.AddComponent<MainMenu>();
		g.AddComponent<FreeRetryBegin>();
		menu.IntroP = Make("IntroP", g);
		GameObject fade = Make("IntroFade", menu.IntroP);
		// The fade starts hidden; the tests expect it to appear after StartAGame is sent to
		// IntroP.
		fade.SetActive(false);
		menu.IntroP.AddComponent<StartNewGame>().IntroFade = fade;
		menu.MenuScreen = Make("MenuScreen", g);
		menu.HelpScreen = Make("HelpScreen", g);
		menu.Store = Make("Store", g);
		menu.HighScores = Make("HighScores", g);
		HighScores scores = menu.HighScores.AddComponent<HighScores>();
		scores.Level1 = Label("Levels1To6", menu.HighScores);
		scores.Level2 = Label("Levels7To12", menu.HighScores);
		GameObject music = Make("Music");
		MusicSwitch musicSwitch = music.AddComponent<MusicSwitch>();
		musicSwitch.Music = Audio(music);
		musicSwitch.Music.clip = Clip("Music");
		musicSwitch.Music.loop = true;
		musicSwitch.Music.Play();
	}

	static void Howto()
	{
		IntroHow how = Make("IntroHow").AddComponent<IntroHow>();
		GameObject g = how.gameObject;
		how.Tracks = Make("Tracks", g);
		// The belt lies under the spawn point at the origin.
		GameObject belt = Make("Belt", how.Tracks);
		belt.AddComponent<Renderer>().material = new Material();
		belt.AddComponent<TextureAni>();
		belt.AddComponent<Collider>();
		belt.AddComponent<ConveyorLeft>();
		how.Cubes = Make("Cubes", g);
		// While Cubes is inactive, Host.Wake skips it, so CubeInstantiator gets neither Awake nor
		// Start until Cubes is switched on.
		how.Cubes.SetActive(false);
		GameObject cube = Make("Cube");
		cube.tag = "Space";
		cube.AddComponent<Renderer>().material = new Material();
		cube.AddComponent<Rigidbody>();
		cube.AddComponent<ConstantForce>();
		cube.AddComponent<Collider>();
		// The components are added first so that the prefab carries them. MakePrefab then takes
		// the cube out of the scene, so neither Find nor show ever reports it.
		Host.MakePrefab(cube);
		how.Cubes.AddComponent<CubeInstantiator>().Cube = cube.transform;
		how.Switches = Make("Switches", g);
		how.Collectors = Make("Collectors", g);
		how.TracksText = Make("TracksText", g);
		how.CubeText = Make("CubeText", g);
		how.SwitchText = Make("SwitchText", g);
		how.CollectorText = Make("CollectorText", g);
	}

	/// <summary>
	/// Cubes appear at (0, 8) and run down to the switch at (0, 4). Its angles send them on:
	/// 90 (back) down into the middle collector; 180 (left) to the turner at (-4, 4), which turns
	/// them down into the left collector; 0 (right) onto the conveyor at (4, 4), which turns them
	/// down into the right collector; 270 (forward) back up, off the board, to the destroyer.
	/// </summary>
	static void Level(int n)
	{
		GameObject g = Make("CollectorAI");
		CollectorAI game = g.AddComponent<CollectorAI>();
		SoundController sound = g.AddComponent<SoundController>();
		sound.SpawningSource = Audio(Make("SpawnAudio", g));
		sound.HitSource = Audio(Make("HitAudio", g));
		sound.SpawnSound = Clip("Spawn");
		sound.CorrectHitSound = Clip("CorrectHit");
		sound.WrongHitSound = Clip("WrongHit");
		sound.ClearedHitSound = Clip("ClearedHit");
		// The trailing space is part of the text: the tests read the label as "1 highscore " and
		// find the stored score under that same key.
		game.LevelName = n + " highscore ";
		game.SetSpeed = 2;
		game.TimeInterval = 3;
		game.Cube_Red = Cube("Red");
		game.Cube_Blue = Cube("Blue");
		game.Cube_Purple = Cube("Purple");
		game.Cube_Green = Cube("Green");
		game.Cube_Yellow = Cube("Yellow");
		game.CubeInstantiator = Make("SpawnPoint", null, 0, 8);
		// Three collectors sit on z = 0 at x -4, 0 and 4, starting Red, Blue and Green.
		game.Collectors = new[] { Collector("CollectorLeft", -4, "Red"), Collector("CollectorMiddle", 0, "Blue"), Collector("CollectorRight", 4, "Green") };

		GameObject switchObject = Make("Switch", null, 0, 4);
		// Angle and tag name the same direction, with 90 going with back. After one tap, the tests
		// read 180 with the tag left.
		switchObject.transform.eulerAngles = new Vector3(0, 90, 0);
		switchObject.tag = "back";
		switchObject.AddComponent<Collider>();
		SwitchScript switchScript = switchObject.AddComponent<SwitchScript>();
		switchScript.AnglesAvailable = new[] { 0, 90, 180, 270 };
		switchScript.GameobjectName = "Switch";
		switchScript.BGAudiosource = Audio(switchObject);
		switchScript.audioclipSound = Clip("Switch");
		Zone(switchObject);
		GameObject turner = Make("Turner", null, -4, 4);
		turner.transform.eulerAngles = new Vector3(0, 90, 0);
		turner.AddComponent<TurnerScript>();
		Zone(turner);
		GameObject conveyor = Make("Conveyor", null, 4, 4);
		conveyor.tag = "back";
		conveyor.AddComponent<Collider>();
		conveyor.AddComponent<Conveyor>();
		GameObject destroyer = Make("Destroyer", null, 0, 12);
		// A trigger at z 12, four units past the spawn point, where cubes sent up the board end.
		destroyer.AddComponent<Collider>().isTrigger = true;
		destroyer.AddComponent<Destroyer>();

		game.HUD = Make("HUD");
		Label("Timer", game.HUD).gameObject.AddComponent<TimerScript>().Timer = 60;
		game.HUDLivesCounter = Label("Lives", game.HUD);
		game.LevelDisplay = Label("LevelName", game.HUD).gameObject;
		game.StartGame = Make("StartGame");
		game.Gameover = Make("Gameover");
		game.SaveMeCounter_Label = Label("SaveMeCounter", game.Gameover);
		game.SaveMeHARDCODETEXT = Label("SaveMeText", game.Gameover);
		game.LevelCleared = Make("LevelCleared");
		game.LevelClearedScore = Label("Score", game.LevelCleared);
		game.BuyExtraLivesPopUp = Make("BuyExtraLivesPopUp");

		GameMenu menu = Make("GameMenu").AddComponent<GameMenu>();
		menu.QuitGame = Make("QuitPopUp", menu.gameObject);
		menu.BuyPop = game.BuyExtraLivesPopUp;
		menu.GameOver = game.Gameover;
		Button("QuitButton", -8, "Quit");
		Button("ResumeButton", 8, "CancelQuit");
		// Tagged MainCamera so that Camera.main finds it. Without it, Host.Frame ignores every
		// tap, because its raycast needs a main camera.
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		switchScript.Listener = camera.AddComponent<AudioListener>();
	}

	static GameObject Cube(string colour)
	{
		GameObject cube = Make("Cube_" + colour);
		cube.tag = colour;
		cube.AddComponent<MoveCube>();
		cube.AddComponent<Collider>();
		cube.AddComponent<Rigidbody>();
		// Each colour gets its own prefab, tagged with that colour.
		Host.MakePrefab(cube);
		return cube;
	}

	static GameObject Collector(string name, float x, string colour)
	{
		GameObject g = Make(name, null, x, 0);
		CollectorStartColor collector = g.AddComponent<CollectorStartColor>();
		collector.StartColor = colour;
		collector.NumberOfStates = 2;
		g.AddComponent<Collider>().isTrigger = true;
		foreach (string accepted in Colours) {
			// Each collector gets one Accept_ child per entry in Colours plus a Disabled_Cube, all
			// at the collector's place. The tests expect exactly one of these to be active once a
			// cube has changed the collector.
			Make("Accept_" + accepted, g, x, 0);
		}
		Make("Disabled_Cube", g, x, 0);
		return g;
	}

	/// <summary>
	/// The trigger under a switch or turner that aligns a cube and turns it the owner's way.
	/// </summary>
	static void Zone(GameObject owner)
	{
		// The zone is a child placed at its owner's x and z and is a trigger, so Host.Collide
		// sends trigger messages for any cube within one unit of the owner.
		GameObject zone = Make("Zone", owner, owner.transform.position.x, owner.transform.position.z);
		zone.AddComponent<Collider>().isTrigger = true;
		zone.AddComponent<TurnDirectionScript>();
		zone.AddComponent<Aligner>();
	}

	/// <summary>
	/// A 3D button below the board: a collider with a light child, calling a GameMenu function.
	/// </summary>
	static void Button(string name, float x, string function)
	{
		GameObject button = Make(name, null, x, -4);
		button.AddComponent<Collider>();
		button.AddComponent<Objects3dClickDetection>().FunctionName = function;
		// The light starts off; the tests treat it being active as the button being lit.
		Make("Light", button, x, -4).SetActive(false);
	}
}
