/*
 * Toggles the assigned music source, pausing it if playing and otherwise resuming.
 */
using UnityEngine;

public class MusicSwitch : MonoBehaviour {

public AudioSource Music;

	// Use this for initialization
	void Start () {
	
	}


	public void MusicOff() {
		if(Music.isPlaying) {
		Music.Pause();

		}
		else {
		Music.Play();
		}

	
	}
}
