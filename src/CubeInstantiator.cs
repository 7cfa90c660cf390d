/*
 * Every five seconds after an initial two, clones the Cube prefab, then names, colors and places
 * it at this spawner by a random pick of five colors.
 */
using UnityEngine;

public class CubeInstantiator : MonoBehaviour {

	public Transform Cube;

	// Use this for initialization
	void Awake () {
	
		// The method is named by string, so renaming CubeInstantiate stops spawning without a
		// compile error.
		InvokeRepeating("CubeInstantiate", 2f, 5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void CubeInstantiate () {

	// rand lies in [0,5]; each unit-wide band picks a color, e.g. 2.7 gives Blue, and exactly 5
	// matches no branch, leaving the clone uncolored at the origin.
	var rand=Random.Range(0f,5f);
	GameObject Clone_Cube = Instantiate (Cube.gameObject, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
		if (rand<1) {
			Clone_Cube.gameObject.name = "Cube_Red";
			Clone_Cube.gameObject.renderer.material.color = Color.red;
			Clone_Cube.transform.position = this.transform.position;
				} else if (rand<2) {
			Clone_Cube.gameObject.name = "Cube_Green";
			Clone_Cube.gameObject.renderer.material.color = Color.green;
			Clone_Cube.transform.position = this.transform.position;
				} else if (rand<3) {
			Clone_Cube.gameObject.name = "Cube_Blue";
			Clone_Cube.gameObject.renderer.material.color = Color.blue;
			Clone_Cube.transform.position = this.transform.position;
				} else if (rand<4) {
			Clone_Cube.gameObject.name = "Cube_Yellow";
			Clone_Cube.gameObject.renderer.material.color = Color.yellow;
			Clone_Cube.transform.position = this.transform.position;
				} else if (rand<5) {
			Clone_Cube.gameObject.name = "Cube_Purple";
			Clone_Cube.gameObject.renderer.material.color = new Color32(133,17,206,255);
			Clone_Cube.transform.position = this.transform.position;
		}
	}
}
