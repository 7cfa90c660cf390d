/*
 * Shows saved best scores for twelve levels, reading each from PlayerPrefs once when the object
 * starts and splitting them across two labels, levels 1 to 6 in one and 7 to 12 in the other.
 */
using UnityEngine;

public class HighScores : MonoBehaviour {

	// Use this for initialization

	public UILabel Level1;
	public UILabel Level2;

    
	void Start () {
	


// Each key ends in a space, so it must match the saved key exactly; a level with no saved score
// reads as 0.
Level1.text = "Level 1 High Score = " + PlayerPrefs.GetInt("1 highscore ").ToString() + "\n" + "Level 2 High Score = " + PlayerPrefs.GetInt("2 highscore ").ToString() + "\n" + "Level 3 High Score = " + PlayerPrefs.GetInt("3 highscore ").ToString() + "\n" + "Level 4 High Score = " + PlayerPrefs.GetInt("4 highscore ").ToString()+ "\n" + "Level 5 High Score = " + PlayerPrefs.GetInt("5 highscore ").ToString()+ "\n" + "Level 6 High Score = " + PlayerPrefs.GetInt("6 highscore ").ToString();

Level2.text = "Level 7 High Score = " + PlayerPrefs.GetInt("7 highscore ").ToString() + "\n" + "Level 8 High Score = " + PlayerPrefs.GetInt("8 highscore ").ToString() + "\n" + "Level 9 High Score = " + PlayerPrefs.GetInt("9 highscore ").ToString() + "\n" + "Level 10 High Score = " + PlayerPrefs.GetInt("10 highscore ").ToString() + "\n" + "Level 11 High Score = " + PlayerPrefs.GetInt("11 highscore ").ToString() + "\n" + "Level 12 High Score = " + PlayerPrefs.GetInt("12 highscore ").ToString();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
