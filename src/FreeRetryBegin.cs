using UnityEngine;

public class FreeRetryBegin : MonoBehaviour {

	// Use this for initialization
	void Start () {
// A missing key reads as 0, so only a count below 1 gains one retry.
if(PlayerPrefs.GetInt("BuyLives") < 1){
PlayerPrefs.SetInt("BuyLives", PlayerPrefs.GetInt("BuyLives")+1);
print("Free retry added");
}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
