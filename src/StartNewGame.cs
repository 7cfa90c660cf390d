/*
 * Shows the IntroFade object when StartAGame is called.
 */
using UnityEngine;

public class StartNewGame : MonoBehaviour {

	public GameObject IntroFade;
	public void StartAGame()
	{
		IntroFade.SetActive(true);
	}
}
