using UnityEngine;

public class Destroyer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// Removes colour-tagged cubes entering this zone and has "CollectorAI" play the wrong-hit
	/// sound.
	/// </summary>
	void OnTriggerEnter(Collider hit) {
				if (hit.collider.gameObject.tag == "Red" || hit.collider.gameObject.tag == "Blue" || hit.collider.gameObject.tag == "Purple" || hit.collider.gameObject.tag == "Green" || hit.collider.gameObject.tag == "Yellow") {
			Destroy(hit.gameObject);
						GameObject.Find ("CollectorAI").SendMessage ("WrongHitSoundFun");
				}
		}
}
