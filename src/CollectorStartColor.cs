/*
 * Gives a collector its color: the tag comes from StartColor and only the matching "Accept_" child
 * is shown. A cube entering the trigger with the same tag adds 10 to CollectorAI.Score and uses up
 * one of NumberOfStates; the collector then takes a new random color different from the cube's,
 * or, when the count runs out, shows its "Disabled_Cube" child and tags itself Disabled. A cube of
 * another color adds to CollectorAI.LostCubes, and every cube that enters is destroyed.
 * CollectorAI.StartFun reads these tags to decide which cubes to spawn.
 */
using UnityEngine;

public class CollectorStartColor : MonoBehaviour {

	public string StartColor;
	public int NumberOfStates;
	void Awake()
	{
		CollectorColorController();
		
	}
	//Function which applies the current StartColor to the collector
	void CollectorColorController()
	{
		
		// Only the five cube colors are accepted; any other StartColor leaves the tag and the
		// children unchanged and logs an error.
		if(StartColor=="Red" || StartColor=="Blue" || StartColor=="Purple" || StartColor== "Green" || StartColor== "Yellow" )
			
		{
			gameObject.tag=StartColor;
			TurnOffAll();
			
			foreach (Transform child in transform) 
			{
				//checks for only Accepted States so that it allows perfectly one shape game
				if(child.gameObject.name == "Accept_"+StartColor)			
				{
					child.gameObject.SetActive(true);
				}
			}
		}
		else
		{
			Debug.LogError("Please enter correct this.StartColor");
		}
	}

		//This function makes all the accepted states false
		void TurnOffAll ()
		{
			foreach (Transform child in transform) 
			{
				if(child.gameObject.name.StartsWith("Accept"))
				{
					child.gameObject.SetActive(false);
				}
				if(child.gameObject.name.StartsWith("Disabled"))
				{
					child.gameObject.SetActive(false);
				}
			}
		}

		void ApplyStartColor()
		{
			CollectorColorController();
		}


	// Function which assigns the collector randomly some color
	void RandomColorGenerator(string rejectcolor)
	{	
		// A finished collector keeps its Disabled state; otherwise the range 0 to 1 is cut into
		// five slices of 0.2, one per color.
		if(StartColor!="Disabled")
		{
			float rand= Random.Range(0f,1f);
			
			if(rand<0.2f)
			{
				StartColor="Red";
				// Picking the color the collector just accepted rolls again, so the new color
				// always differs from the cube that hit it.
				if(StartColor==rejectcolor)
				{
					RandomColorGenerator(rejectcolor);
				}
				else
				{
					ApplyStartColor();
				}
			}
			else if(rand<0.4f)
			{
				StartColor="Blue";
				if(StartColor==rejectcolor)
				{
					RandomColorGenerator(rejectcolor);
				}
				else
				{
					ApplyStartColor();
				}
			}
			else if(rand<0.6f)
			{
				StartColor="Purple";
				if(StartColor==rejectcolor)
				{
					RandomColorGenerator(rejectcolor);
				}
				else
				{
					ApplyStartColor();
				}
			}
			else if(rand<0.8f)
			{
				StartColor="Green";
				if(StartColor==rejectcolor)
				{
					RandomColorGenerator(rejectcolor);
				}
				else
				{
					ApplyStartColor();
				}
			}
			else if(rand<1f)
			{
				StartColor="Yellow";
				if(StartColor==rejectcolor)
				{
					RandomColorGenerator(rejectcolor);
				}
				else
				{
					ApplyStartColor();
				}
			}
		}
	}

	void Update () 
	{	
	
	}
	
	
	
	
	void OnTriggerEnter(Collider hit)
	{
		if(hit.gameObject.tag==this.gameObject.tag )
		{
					//updating the score value
					NumberOfStates--;
						// NumberOfStates counts the remaining matches: starting at 2, the first
						// matching cube leaves 1 and recolors the collector, and the second leaves
						// 0 and disables it.
						if(NumberOfStates < 0.1f)
						{
							
						GameObject.Find("CollectorAI").SendMessage("ClearedHitSoundFun");	
						CollectorAI.Score+=10;
						
						print("I should not ask for more");
							//make the fnal accepted state true
							TurnOffAll();
							foreach (Transform child in transform) 
							{
								if(child.gameObject.name == "Disabled_Cube")			
								{
									child.gameObject.SetActive(true);
									child.gameObject.tag="Disabled";
								}
							}
							StartColor="Disabled";
							gameObject.tag="Disabled";
							// Besides the component being disabled, the collector's tag is now
							// Disabled, which drops it from CollectorAI's color list.
							enabled=false;
							
						}
						else
						{
								//if iteration to be done again, call random color
								
						print("score inc");
							// calling sound script function
						GameObject.Find("CollectorAI").SendMessage("CorrectHitSoundFun");
						//updating the score value
						CollectorAI.Score+=10;
						print("SCORE "+CollectorAI.Score);
						RandomColorGenerator(hit.gameObject.tag);
						
						}
				
		}
		else
		{
			GameObject.Find("CollectorAI").SendMessage("WrongHitSoundFun");	
			CollectorAI.LostCubes++;
			
		}
		// Both the matching and the wrong branch end here, so no cube survives entering a
		// collector.
		Destroy(hit.gameObject);
	}
}
