/*
 * While a Space-tagged object touches this conveyor, its ConstantForce is set to push left.
 */
using UnityEngine;

public class ConveyorLeft : MonoBehaviour {

	public float speed =30f;

	void OnCollisionStay(Collision collision)
	{
		if(collision.gameObject.tag != "Space")
			return;
		Debug.Log("force applied");
		Rigidbody collidingBody = collision.gameObject.rigidbody;
		collidingBody.constantForce.force = Vector3.left*10;
	}
}
