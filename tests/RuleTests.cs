/*
 * Loads a level through the GameTest helpers, drives it with scripted Play commands, and checks
 * tags, rotation, label text, the loaded level name and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : GameTest {

	[Fact]
	public void SwitchTurnsToEachNextAngleAndWrapsFromTheLastToTheFirst()
	{
		StartLevel();
		GameObject switchObject = Find("Switch");
		// The same angles given as the negative values that Awake accepts; they read back in 0..360.
		foreach (int[] angles in new[] { new[] { 0, 90, 180, 270 }, new[] { 90, -180, -90, 0 } }) {
			switchObject.GetComponent<SwitchScript>().AnglesAvailable = angles;
			// The third tap checks the wrap from 270 back to 0, and each angle is checked together
			// with its tag.
			foreach (string expected in new[] { "180 left", "270 forward", "0 right", "90 back" }) {
				Play("tap 0 4");
				Assert.Equal(expected, switchObject.transform.eulerAngles.y + " " + switchObject.tag);
			}
		}
	}

	[Fact]
	public void CollectorNeverTakesTheColourItWasJustHitWith()
	{
		StartLevel();
		GameObject collector = Find("CollectorMiddle");
		collector.GetComponent<CollectorStartColor>().NumberOfStates = 50;
		for (int hit = 0; hit < 40; hit++) {
			// The tag is read before the drop, so the check compares against the colour of the
			// cube that hit the collector.
			string colour = collector.tag;
			Drop(colour, 0, 0);
			Play("wait 0.02");
			Assert.NotEqual(colour, collector.tag);
		}
	}

	[Fact]
	public void NoColourHasMoreLiveCubesThanCollectorsOfIt()
	{
		StartLevel();
		Play("click CollectorAI StartGameOK");
		CollectorAI.speed = 0;
		Play("wait 30");
		// Sorting the tags makes the check independent of cube order: exactly one live cube of
		// each colour.
		Assert.Equal(new[] { "Blue", "Green", "Red" }, LiveCubes().Select(cube => cube.tag).OrderBy(tag => tag));
	}

	[Fact]
	public void TimerShowsMinutesAndPadsSecondsBelowTen()
	{
		StartLevel();
		Play("click CollectorAI StartGameOK");
		Find("Timer").GetComponent<TimerScript>().Timer = 70;
		Play("wait 0.9");
		// 70 seconds less about one second gives 69, shown as 1:09; after 55 more seconds, 14
		// remain, shown as 0:14.
		Assert.Equal("1:09", Text("Timer"));
		Play("wait 55");
		Assert.Equal("0:14", Text("Timer"));
	}

	[Fact]
	public void NextLevelAddsOneToTheLevelNumber()
	{
		Application.LoadLevel("Level9");
		// Going from Level9 to Level10 checks the step from a one-digit to a two-digit number.
		Play("wait 0.1", "click CollectorAI NextLevel");
		Assert.Equal("Level10", Application.loadedLevelName);
		Play("wait 0.1", "click CollectorAI NextLevel");
		Assert.Equal("Level11", Application.loadedLevelName);
	}

	[Fact]
	public void WithNoRetriesLeftTheLevelCannotBeRetried()
	{
		PlayerPrefs.SetInt("BuyLives", 0);
		StartLevel();
		Play("click CollectorAI StartGameOK", "wait 62");
		Assert.Equal("No Retries left!", Text("SaveMeText"));
		Assert.False(Find("SaveMeCounter").GetComponent<UILabel>().enabled);
		Play("click CollectorAI UseSave", "wait 0.1");
		Assert.NotNull(Find("Gameover"));
		// Using the save with none left must not push the stored count below zero.
		Assert.Equal(0, PlayerPrefs.GetInt("BuyLives"));
	}
}
