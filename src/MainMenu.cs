/*
 * Shows one menu panel at a time by toggling GameObjects, and loads the Level1 or Howto scene for
 * a new game or help. Start shows only IntroP, and MenuStart then swaps it for MenuScreen.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GameObject HelpScreen, MenuScreen, HighScores, Store, IntroP;

	// Use this for initialization
	void Start () {

		HighScores.SetActive (false);
		HelpScreen.SetActive (false);
		Store.SetActive (false);
		MenuScreen.SetActive (false);
		IntroP.SetActive (true);
	
	}

	public void MenuStart(){
		MenuScreen.SetActive (true);
		IntroP.SetActive (false);
	}

	public void StartNew(){
		
		Application.LoadLevel ("Level1");
	}

	/// <summary>
	/// IntroP is left untouched, and only the sub-panels are hidden.
	/// </summary>
	public void Back(){
		HighScores.SetActive (false);
		HelpScreen.SetActive (false);
		Store.SetActive (false);
		MenuScreen.SetActive (true);
	}

	public void Help(){
		Application.LoadLevel ("Howto");
	}

	/// <summary>
	/// Store keeps its current state here.
	/// </summary>
	public void highScores(){
		MenuScreen.SetActive (false);
		HelpScreen.SetActive (false);
		HighScores.SetActive (true);
	}

	public void OpenStore(){
		MenuScreen.SetActive (false);
		HelpScreen.SetActive (false);
		HighScores.SetActive (false);
		Store.SetActive (true);
	}

	public void Achievements(){
		print ("Achievements code here");
	}

	public void Leaderboard(){
		print ("Achievements code here");
	}

}
