using UnityEngine;

public class Aligner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Snaps any cube with one of the five colour tags onto this zone's position.
	/// </summary>
	void OnTriggerEnter(Collider hit) {
		if(hit.gameObject.tag == "Red"||hit.gameObject.tag=="Blue"||hit.gameObject.tag=="Purple"||hit.gameObject.tag=="Green"||hit.gameObject.tag=="Yellow")
		{

			hit.gameObject.transform.position = this.gameObject.transform.position;
		}
	}
}
