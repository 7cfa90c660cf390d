/*
 * Runs a how-to-play screen that reveals game parts with their captions: Start hides all eight
 * objects, then public handlers show the tracks at once or start a coroutine that shows cubes,
 * collectors or switches after a delay.
 */
using UnityEngine;
using System.Collections;

public class IntroHow : MonoBehaviour {

	// Use this for initialization

    public GameObject Tracks;
    public GameObject Cubes;
    public GameObject Switches;
    public GameObject Collectors;
    public GameObject CubeText;
    public GameObject SwitchText;
    public GameObject CollectorText;
    public GameObject TracksText;


	void Start () {

        // A lost or cleared level leaves timeScale at 0, which would hold the timed steps.
        Time.timeScale = 1;
        // Everything starts hidden, so a part appears only when its handler activates it.
        Tracks.SetActive(false);
        Cubes.SetActive(false);
        Switches.SetActive(false);
        Collectors.SetActive(false);
        CubeText.SetActive(false);
        SwitchText.SetActive(false);
        CollectorText.SetActive(false);
        TracksText.SetActive(false);
	
	}

	public void StartHowTo() {
        Tracks.SetActive(true);
        TracksText.SetActive(true);
	
	}
    public void StartCube() {
        StartCoroutine(WaitCube()); 
    }
    public void CollectorStart() {
        StartCoroutine(WaitCollector());
    
    }
    public void SwitchesStart() {
        StartCoroutine(WaitSwitch());
    }
    public void BackButtonMenu() {
        Application.LoadLevel("Level0");
    }

    IEnumerator WaitCube() {


        // WaitForSeconds counts scaled time, which is why timeScale is reset in Start; calling
        // StartCube twice runs two coroutines that both activate the same objects.
        yield return new WaitForSeconds(3);
        Cubes.SetActive(true);
        CubeText.SetActive(true);
    
    }

    IEnumerator WaitCollector() {


        yield return new WaitForSeconds(3);
        Collectors.SetActive(true);
        CollectorText.SetActive(true);

    }
    IEnumerator WaitSwitch() {


        yield return new WaitForSeconds(1);
        Switches.SetActive(true);
        SwitchText.SetActive(true);

    
    }



}
