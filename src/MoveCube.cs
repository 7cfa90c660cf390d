/*
 * Moves the object each frame along CubeDirection at CollectorAI.speed units per second. Awake
 * starts it heading backward, and the direction methods replace the heading with the object's axis
 * as it is at call time.
 */
using UnityEngine;

public class MoveCube : MonoBehaviour {
	public Vector3 CubeDirection;
// Use this for initialization
	void Awake ()
	{

		CubeDirection = -transform.forward;

	}

	void ForwardDirection ()
	{

		CubeDirection = transform.forward;

	}

	void RightDirection ()
	{

		CubeDirection = transform.right;
	}

	void LeftDirection ()
	{

		CubeDirection = -transform.right;
	}

	void BackDirection ()
	{

		CubeDirection = -transform.forward;
	}
	         

	void FixedUpdate ()
	{

	}
// Update is called once per frame
	void Update ()
	{
		transform.position += CubeDirection * CollectorAI.speed * Time.deltaTime;
		
	}
}
