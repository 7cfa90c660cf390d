using UnityEngine;

/// <summary>
/// Holds a cube reference; it has no behaviour of its own.
/// </summary>
public class Spawner : MonoBehaviour {
	public GameObject Cube; 
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
