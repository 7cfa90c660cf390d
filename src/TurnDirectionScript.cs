/*
 * While a collider stays in this trigger, sends it a direction message matching the parent's tag,
 * the forward, back, left or right tags that TurnerScript and SwitchScript assign; other tags send
 * nothing.
 */
using UnityEngine;

public class TurnDirectionScript : MonoBehaviour {
	
	void Start () 
	{
		
	}
	void Update () {
		
	}
	void OnTriggerStay(Collider collision)
	{
		if(transform.parent.tag=="forward")
		{
			collision.gameObject.SendMessage("ForwardDirection");
		}
		else if(transform.parent.tag=="back")
		{
			collision.gameObject.SendMessage("BackDirection");
		}
		else if(transform.parent.tag=="left")
		{
			collision.gameObject.SendMessage("LeftDirection");
		}
		else if(transform.parent.tag=="right")
		{
			collision.gameObject.SendMessage("RightDirection");
		}
	}
}
