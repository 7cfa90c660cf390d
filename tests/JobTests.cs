/*
 * Plays the game end to end through Game.Command, using the same commands the example reads. The
 * tests check the results on scene objects, label texts, PlayerPrefs, Time.timeScale and static
 * fields of the game's scripts. GameTest's constructor runs Game.Start, which resets Host and
 * loads Level0. Its helpers find active objects, read labels, list spawned cubes and drop cubes by
 * hand. Waits are given in seconds and become 0.02 s frames, so each expected value rests on a
 * frame count.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts and the stand-in keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program anew, as the example does, and plays it by its commands.
/// </summary>
public abstract class GameTest {

	protected GameTest()
	{
		// xUnit builds a new instance for each test, so each test begins from a fresh Level0 with
		// time at 0 and no stored values.
		Game.Start();
	}

	protected static void Play(params string[] lines)
	{
		foreach (string line in lines) {
			Game.Command(line);
		}
	}

	protected static GameObject Find(string name)
	{
		// GameObject.Find returns only active objects, so Assert.Null here means hidden or gone.
		return GameObject.Find(name);
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}

	protected static void StartLevel()
	{
		// The click's own frame ends by loading Level1, and the five frames that follow let that
		// level's scripts run Start.
		Play("click MainMenu StartNew", "wait 0.1");
	}

	protected static List<GameObject> LiveCubes()
	{
		// Spawned cubes are children of CollectorAI whose names start with Cube_. Prefabs are
		// roots outside the scene, so they never count.
		return Find("CollectorAI").transform.Cast<Transform>().Select(t => t.gameObject).Where(g => g.name.StartsWith("Cube_")).ToList();
	}

	/// <summary>
	/// A cube of the level's prefab, with the given colour tag, put on the board.
	/// </summary>
	protected static GameObject Drop(string colour, float x, float z)
	{
		// Always the red prefab, retagged: the name stays Cube_Red whatever colour is asked for,
		// so only the tag carries the colour.
		GameObject cube = (GameObject)Object.Instantiate(Find("CollectorAI").GetComponent<CollectorAI>().Cube_Red, new Vector3(x, 0, z), Quaternion.identity);
		cube.tag = colour;
		return cube;
	}
}

public class JobTests : GameTest {

	[Fact]
	public void MainMenuShowsTheIntroThenSwitchesPanels()
	{
		Assert.NotNull(Find("IntroP"));
		Assert.All(new[] { "IntroFade", "MenuScreen", "HighScores", "HelpScreen", "Store" }, name => Assert.Null(Find(name)));
		Assert.Equal(1, PlayerPrefs.GetInt("BuyLives"));
		Play("click IntroP StartAGame");
		Assert.NotNull(Find("IntroFade"));
		Play("click MainMenu MenuStart");
		Assert.Null(Find("IntroP"));
		Assert.NotNull(Find("MenuScreen"));
		Play("click MainMenu highScores");
		Assert.Null(Find("MenuScreen"));
		Assert.NotNull(Find("HighScores"));
		Play("click MainMenu OpenStore");
		Assert.Null(Find("HighScores"));
		Assert.NotNull(Find("Store"));
		Play("click MainMenu Back");
		Assert.Null(Find("Store"));
		Assert.NotNull(Find("MenuScreen"));
		Play("click MainMenu Help");
		// The load takes effect at the end of the click's own frame, so the level name has already
		// changed.
		Assert.Equal("Howto", Application.loadedLevelName);
		// Back at the menu, a player who has a retry gets no second free one.
		Play("click IntroHow BackButtonMenu", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("BuyLives"));
	}

	[Fact]
	public void HighScoresListEveryLevelsStoredScore()
	{
		PlayerPrefs.SetInt("8 highscore ", 240);
		Play("click MainMenu MenuStart", "click MainMenu highScores", "wait 0.1");
		// Each list is six lines joined by newlines, such as Level 1 High Score = 0. The score
		// stored for level 8 shows as 240 in the second list.
		Assert.Equal(string.Join("\n", Enumerable.Range(1, 6).Select(n => "Level " + n + " High Score = 0")), Text("Levels1To6"));
		Assert.Equal(string.Join("\n", Enumerable.Range(7, 6).Select(n => "Level " + n + " High Score = " + (n == 8 ? 240 : 0))), Text("Levels7To12"));
	}

	[Fact]
	public void MusicButtonPausesAndPlaysAgain()
	{
		AudioSource music = Find("Music").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Play("click Music MusicOff");
		Assert.False(music.isPlaying);
		Play("click Music MusicOff");
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void HowToShowsEachStepOnItsTime()
	{
		Play("click MainMenu Help", "wait 0.1");
		Assert.All(new[] { "Tracks", "TracksText", "Cubes", "CubeText", "Collectors", "CollectorText", "Switches", "SwitchText" }, name => Assert.Null(Find(name)));
		Play("click IntroHow StartHowTo");
		Assert.NotNull(Find("Tracks"));
		Assert.NotNull(Find("TracksText"));
		Play("click IntroHow StartCube", "click IntroHow CollectorStart", "click IntroHow SwitchesStart", "wait 1");
		Assert.NotNull(Find("Switches"));
		Assert.NotNull(Find("SwitchText"));
		Assert.Null(Find("Cubes"));
		Assert.Null(Find("Collectors"));
		Play("wait 2");
		Assert.All(new[] { "Cubes", "CubeText", "Collectors", "CollectorText" }, name => Assert.NotNull(Find(name)));
		Play("click IntroHow BackButtonMenu");
		Assert.Equal("Level0", Application.loadedLevelName);
	}

	[Fact]
	public void HowToDemonstrationSpawnsColouredCubesOnTheMovingBelt()
	{
		Dictionary<string, Color> colours = new Dictionary<string, Color> {
			{ "Cube_Red", Color.red }, { "Cube_Green", Color.green }, { "Cube_Blue", Color.blue },
			{ "Cube_Yellow", Color.yellow }, { "Cube_Purple", new Color32(133, 17, 206, 255) } };
		// The cube step shows after 3 s, and its first cube comes 2 s later.
		Play("click MainMenu Help", "wait 0.1", "click IntroHow StartHowTo", "click IntroHow StartCube", "wait 5.1");
		// Only Howto cubes carry the Space tag, and exactly one is on the board 255 frames in.
		GameObject cube = Assert.Single(Host.Roots, g => g.tag == "Space");
		// Vector3.left times 10 is (-10, 0, 0).
		Assert.Equal(Vector3.left * 10, cube.GetComponent<ConstantForce>().force);
		Assert.True(Find("Belt").renderer.material.GetTextureOffset("_MainTex").x > 5);
		Play("wait 5");
		GameObject[] cubes = Host.Roots.Where(g => g.tag == "Space").ToArray();
		Assert.Equal(2, cubes.Length);
		Assert.All(cubes, c => Assert.Equal(colours[c.name], c.renderer.material.color));
	}

	[Fact]
	public void LevelStartsWithPanelsHiddenThenCountsDown()
	{
		StartLevel();
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.All(new[] { "Gameover", "LevelCleared", "StartGame", "HUD", "BuyExtraLivesPopUp", "QuitPopUp" }, name => Assert.Null(Find(name)));
		Play("click CollectorAI StartGameOnFun");
		Assert.NotNull(Find("StartGame"));
		Play("click CollectorAI StartGameOK", "wait 2");
		Assert.Null(Find("StartGame"));
		Assert.Equal("1 highscore ", Text("LevelName"));
		Assert.Equal("1", Text("Lives"));
		Assert.Equal("0:57", Text("Timer"));
	}

	[Fact]
	public void CubesOfActiveColoursSpawnAtTheSpawnPointEachInterval()
	{
		StartLevel();
		Play("click CollectorAI StartGameOK");
		// With the speed set to 0, the test expects the cube still at z 7.96, which is 0.04 below
		// the spawn point at z 8.
		CollectorAI.speed = 0;
		GameObject cube = Assert.Single(LiveCubes());
		Assert.Contains(cube.tag, new[] { "Red", "Blue", "Green" });
		Assert.Equal("Cube_" + cube.tag, cube.name);
		Assert.Equal(Find("CollectorAI").transform, cube.transform.parent);
		Assert.Equal("(0, 0, 7.96)", cube.transform.position.ToString());
		AudioSource spawn = Find("SpawnAudio").GetComponent<AudioSource>();
		Assert.True(spawn.isPlaying);
		Assert.Equal("Spawn", spawn.clip.name);
		// With TimeInterval at 3, one cube remains after 2.9 s more, and a second has come after
		// 3.9 s.
		Play("wait 2.9");
		Assert.Single(LiveCubes());
		Play("wait 1");
		Assert.Equal(2, LiveCubes().Count);
	}

	[Fact]
	public void SwitchTurnerConveyorAndDestroyerSteerCubes()
	{
		StartLevel();
		GameObject switchObject = Find("Switch");
		// The tap hits the switch's own collider, because Physics.Raycast skips the trigger zone
		// at the same spot. It turns the switch from 90 to the next angle, 180.
		Play("tap 0 4");
		Assert.Equal(180f, switchObject.transform.eulerAngles.y);
		Assert.Equal("left", switchObject.tag);
		AudioSource click = switchObject.GetComponent<AudioSource>();
		Assert.True(click.isPlaying);
		Assert.Equal("Switch", click.clip.name);

		// Dropped off the track: the switch's aligner puts it on, its zone turns it left, and the
		// turner turns it down into the left collector.
		MoveCube toTurner = Drop("Red", 0.3f, 6).GetComponent<MoveCube>();
		Play("wait 1");
		Assert.Equal("(-1, 0, 0)", toTurner.CubeDirection.ToString());
		// Put on z = 4, then one more step down before it turns.
		Assert.Equal(3.96f, toTurner.transform.position.z);
		Play("wait 2");
		Assert.Equal("(0, 0, -1)", toTurner.CubeDirection.ToString());
		Assert.Equal(-4.04f, toTurner.transform.position.x);

		// Two more taps go 180 to 270 to 0, pointing the switch right, toward the conveyor.
		Play("tap 0 4", "tap 0 4");
		MoveCube toConveyor = Drop("Green", 0, 6).GetComponent<MoveCube>();
		Play("wait 1");
		Assert.Equal("(1, 0, 0)", toConveyor.CubeDirection.ToString());
		Play("wait 1.5");
		Assert.Equal("(0, 0, -1)", toConveyor.CubeDirection.ToString());

		// Three taps go 0, 90, 180, 270, which is forward, sending the cube back up the board to
		// the destroyer.
		Play("tap 0 4", "tap 0 4", "tap 0 4");
		GameObject stray = Drop("Blue", 0, 6);
		Play("wait 1");
		Assert.Equal("(0, 0, 1)", stray.GetComponent<MoveCube>().CubeDirection.ToString());
		Play("wait 4");
		Assert.DoesNotContain(stray, Host.Roots);
		// A cube destroyed off the board is not counted as lost.
		Assert.Equal(0, CollectorAI.LostCubes);
		Assert.Equal("WrongHit", Find("HitAudio").GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void CollectorScoresItsColourChangesColourAndShutsOnItsLast()
	{
		StartLevel();
		GameObject collector = Find("CollectorMiddle");
		AudioSource hit = Find("HitAudio").GetComponent<AudioSource>();
		GameObject cube = Drop("Blue", 0, 0);
		// The cube is dropped right on the collector, so two frames are enough for the hit.
		Play("wait 0.04");
		Assert.Equal(10, CollectorAI.Score);
		Assert.Equal("CorrectHit", hit.clip.name);
		Assert.DoesNotContain(cube, Host.Roots);
		// After the hit, the collector shows a colour other than Blue, and only the matching
		// Accept_ child stays active.
		Assert.Contains(collector.tag, new[] { "Red", "Purple", "Green", "Yellow" });
		Assert.Equal(new[] { "Accept_" + collector.tag }, ActiveChildren(collector));

		Drop(collector.tag, 0, 0);
		Play("wait 0.04");
		Assert.Equal(20, CollectorAI.Score);
		Assert.Equal("ClearedHit", hit.clip.name);
		Assert.Equal("Disabled", collector.tag);
		// With NumberOfStates at 2, the second matching cube disables the collector.
		Assert.Equal(new[] { "Disabled_Cube" }, ActiveChildren(collector));

		cube = Drop("Blue", 0, 0);
		Play("wait 0.04");
		Assert.Equal(20, CollectorAI.Score);
		// A disabled collector gives no score and counts the cube as lost.
		Assert.Equal(1, CollectorAI.LostCubes);
		Assert.Equal("WrongHit", hit.clip.name);
		Assert.DoesNotContain(cube, Host.Roots);
	}

	static string[] ActiveChildren(GameObject g)
	{
		return g.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name).ToArray();
	}

	[Fact]
	public void ClearedLevelStoresItsScoreAndLeadsOn()
	{
		StartLevel();
		Play("click CollectorAI StartGameOK");
		foreach (string name in new[] { "CollectorLeft", "CollectorMiddle", "CollectorRight" }) {
			GameObject collector = Find(name);
			// Each pass drops a cube of the collector's current colour and runs one frame, until
			// the collector reports Disabled.
			while (collector.tag != "Disabled") {
				Drop(collector.tag, collector.transform.position.x, 0);
				Play("wait 0.02");
			}
		}
		Play("wait 3");
		// A timeScale of 0 makes every later frame's deltaTime 0, so the game clock stands still.
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("LevelCleared"));
		int score = (int)(TimerScript.TimeFactor * CollectorAI.Score);
		// At least 56 × 60 = 3360 points.
		Assert.True(score >= 56 * 60);
		Assert.Equal(score, PlayerPrefs.GetInt("1 highscore "));
		Assert.Equal("Your Score Was: " + score, Text("Score"));
		Play("click CollectorAI NextLevel");
		Assert.Equal("Level2", Application.loadedLevelName);
		Play("wait 0.1", "click CollectorAI Restart");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void TimeOverOffersARetryAndTheBuyPopUp()
	{
		StartLevel();
		// 11 s more take the 60 s clock past zero.
		Play("click CollectorAI StartGameOK", "wait 50.5");
		Assert.Equal("0:09", Text("Timer"));
		Play("wait 11");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("Gameover"));
		Assert.Equal("Retry Level", Text("SaveMeText"));
		Assert.Equal("1", Text("SaveMeCounter"));
		Play("click CollectorAI GetLives");
		Assert.Null(Find("Gameover"));
		Assert.NotNull(Find("BuyExtraLivesPopUp"));
		Play("click GameMenu CancelQBuy");
		Assert.NotNull(Find("Gameover"));
		Assert.Null(Find("BuyExtraLivesPopUp"));
		Play("click CollectorAI UseSave", "wait 0.1");
		// Using the retry spends the one free life stored under BuyLives.
		Assert.Equal(0, PlayerPrefs.GetInt("BuyLives"));
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("Gameover"));
	}

	[Fact]
	public void ThreeDButtonLightsAloneAndMenuLoadsScenes()
	{
		StartLevel();
		// The point (-8, -4) lies on QuitButton, and (8, -4) lies on ResumeButton.
		Play("tap -8 -4");
		Assert.NotNull(Find("QuitPopUp"));
		Assert.True(Lit("QuitButton"));
		Play("tap 8 -4");
		Assert.Null(Find("QuitPopUp"));
		Assert.False(Lit("QuitButton"));
		Assert.True(Lit("ResumeButton"));
		string[][] loads = { new[] { "Menu", "Level0" }, new[] { "StartNew", "Level1" }, new[] { "HowToPlay", "Howto" }, new[] { "Achievements", "Achievements" }, new[] { "Level6", "Level6" } };
		foreach (string[] load in loads) {
			// Reloading Level1 on each pass makes every menu function start from the same scene.
			// The wait lets the load and its Start calls happen first.
			Application.LoadLevel("Level1");
			Play("wait 0.1", "click GameMenu " + load[0]);
			Assert.Equal(load[1], Application.loadedLevelName);
		}
	}

	static bool Lit(string button)
	{
		// Single throws unless the button has exactly one child, its Light.
		return Find(button).transform.Cast<Transform>().Single().gameObject.activeSelf;
	}

	[Fact]
	public void HowToReachedFromALostLevelStillShowsItsTimedSteps()
	{
		StartLevel();
		// Host.Load leaves Time.timeScale as it is. After the lost level has frozen time, the
		// Howto steps advance only if timeScale is above 0 again.
		Play("click CollectorAI StartGameOK", "wait 62", "click GameMenu HowToPlay", "wait 0.1", "click IntroHow StartCube", "wait 3");
		Assert.NotNull(Find("Cubes"));
	}
}
