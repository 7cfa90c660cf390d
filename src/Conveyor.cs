/*
 * While an object stays in contact, it is sent a direction message chosen by this conveyor's tag;
 * SendMessage logs an error if no component handles it.
 */
using UnityEngine;

public class Conveyor : MonoBehaviour {
	public float speed;
	void OnCollisionStay(Collision collision)
	{
		// Other tags send nothing.
		if (this.gameObject.tag == "forward") {
						print ("collision " + collision.gameObject.name);
						collision.gameObject.SendMessage ("ForwardDirection");
				} else if (this.gameObject.tag == "back") {
						collision.gameObject.SendMessage ("BackDirection");
				} else if (this.gameObject.tag == "left") {
						collision.gameObject.SendMessage ("LeftDirection");
				} else if (this.gameObject.tag == "right") {
						collision.gameObject.SendMessage ("RightDirection");
				}

	}
	}
