/*
 * At Start, tags this object with a direction from its Y rotation read as a whole number: 0 right,
 * 180 left, 90 back, 270 forward. Any other angle keeps the existing tag.
 */
using UnityEngine;

public class TurnerScript : MonoBehaviour {
	
	void Awake()
	{
	}
	void Start () 
	{
		if((int)transform.eulerAngles.y==0 || (int)transform.eulerAngles.y==360)
		{
			gameObject.tag="right";
		}
		if((int)transform.eulerAngles.y==180 || (int)transform.eulerAngles.y==-180)
		{
			gameObject.tag="left";
		}
		if((int)transform.eulerAngles.y==90 || (int)transform.eulerAngles.y==-270)
		{
			gameObject.tag="back";
		}
		if((int)transform.eulerAngles.y==270 || (int)transform.eulerAngles.y==-90)
		{
			gameObject.tag="forward";
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
