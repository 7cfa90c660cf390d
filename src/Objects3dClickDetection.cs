using UnityEngine;

public class Objects3dClickDetection : MonoBehaviour {


	public string FunctionName;
	public bool ISLIGHTCONTROL=true;

	// Use this for initialization
	void Start () {
	
	}
	void OnMouseDown(){

		GameObject gameMenu =GameObject.Find("GameMenu");
		// All lights go off first, so only this object's children end up lit.
		if(ISLIGHTCONTROL){
		gameMenu.SendMessage("TurnAllLightsOff"); 
		
		foreach (Transform child in transform) {
			child.gameObject.SetActive(true);
		}
		}
		gameMenu.SendMessage(FunctionName); 
	}
	// Update is called once per frame
	void Update () {

	}
}
