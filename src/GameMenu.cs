/*
 * Button handlers for menu scenes: each loads a named level or shows and hides the quit
 * confirmation, purchase popup and game-over panels, which must be assigned in the Inspector.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {
	public GameObject QuitGame;
	public GameObject BuyPop;
	public GameObject GameOver;
	void Update () {

		
	}
	void Start()
	{
		// The quit confirmation starts hidden; Quit and CancelQuit toggle it.
		QuitGame.SetActive(false);
	}
	public void Menu()
	{
		Application.LoadLevel("Level0");
	}
	public void Achievements()
	{
		Application.LoadLevel("Achievements");
	}
	public void HowToPlay()
	{
		Application.LoadLevel("Howto");
	}
	/// <summary>
	/// Objects3dClickDetection sends this before lighting its own children, so only the clicked
	/// 3D button stays lit.
	/// </summary>
	public void TurnAllLightsOff()
	{
		foreach (Objects3dClickDetection button in FindObjectsOfType(typeof(Objects3dClickDetection)))
		{
			// Every child of each 3D button counts as a light and is deactivated.
			foreach (Transform light in button.transform)
			{
				light.gameObject.SetActive(false);
			}
		}
	}
	public void Quit()
	{
		QuitGame.SetActive(true);
	}
	public void CancelQuit()
	{
		QuitGame.SetActive(false);
	}
	public void CancelQBuy(){
		BuyPop.SetActive(false);
		GameOver.SetActive(true);
}
	public void Level6(){
		Application.LoadLevel("Level6");
		}
	public void StartNew()
	{
		Application.LoadLevel("Level1");
	}
}
