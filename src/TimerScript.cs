/*
 * Counts down Timer seconds from CollectorAI's start time while GameStarted is set, stores the
 * whole seconds left in TimeFactor for scoring, and shows them as m:ss. On expiry, it messages
 * CollectorAI's object and freezes time.
 */
using UnityEngine;
using System;

public class TimerScript : MonoBehaviour {

	//time assigned
	public int Timer;
	public static float TimeFactor=0;

	
	public static float starttime;
	
	// Use this for initialization
	void Start () 
	{

	}

	// Update is called once per frame
	void Update ()
	{
		if(CollectorAI.GameStarted==true)
		{
			TimeSpan t = TimeSpan.FromSeconds( Timer+starttime-Time.time );
			// For 75.4 seconds left, Minutes is 1 and Seconds 15, so TimeFactor is 75 and the
			// label reads 1:15.
			TimeFactor = t.Seconds + t.Minutes*60;
			
			if(t.Seconds < 0 )
			{
				print("TIME OVER");
				
				
				GameObject collectorAI = GameObject.Find("CollectorAI");
				collectorAI.SendMessage("GameoverFun");
				
				collectorAI.SendMessage("ScoreDisplay");
				
				CollectorAI.GameStarted=false;
				
				
				Time.timeScale = 0;
			}
			else if(t.Seconds<10)
			{
				gameObject.GetComponent<UILabel>().text =t.Minutes+":0"+t.Seconds;
			}
			else if(t.Seconds>=10)
			{
				gameObject.GetComponent<UILabel>().text =t.Minutes+":"+t.Seconds;
			}
		}
	}
}
