/*
 * Runs one level of the cube game: Start resets the static score state and the UI, StartGameOK
 * starts the countdown and the spawn loop, and StartFun and CubeInstantiate then call each other
 * through Invoke to keep spawning cubes. StartFun gathers the tags of collectors not yet tagged
 * Disabled, picks one at random and spawns a cube of that color only while fewer such cubes are
 * live than collectors of that color. When no collector is left, it freezes time and saves
 * TimeFactor times Score under LevelName. Score, LostCubes and GameStarted are static and shared
 * with CollectorStartColor and TimerScript, which also call GameoverFun and ScoreDisplay by
 * message.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollectorAI : MonoBehaviour {

	//GameObjects for Cubes
	public GameObject Cube_Red;
	public GameObject Cube_Blue;
	public GameObject Cube_Purple;
	public GameObject Cube_Green;
	public GameObject Cube_Yellow;

	//Other game objects
	public GameObject[] Collectors;
	public GameObject CubeInstantiator;
	public GameObject Gameover;
	public GameObject LevelCleared;
	public GameObject StartGame;
	public GameObject HUD;

	//Strings
	public string LevelName;
	
	//Speed and timing
	public static float speed;
	public float SetSpeed;
	public float TimeInterval;

	/// <summary>
	/// Written to the BuyLives preference only on a first run, when that key does not exist yet;
	/// later runs keep the stored count.
	/// </summary>
	public int StartLives = 0;

	//UILabel references
	public UILabel SaveMeCounter_Label;
	public UILabel SaveMeHARDCODETEXT;
	public GameObject BuyExtraLivesPopUp;

	public GameObject LevelDisplay;
	public UILabel LevelClearedScore;

	public UILabel HUDLivesCounter;

	private int CurrentHighScore;
	/// <summary>
	/// Index into CubeTagArray chosen by StartFun; it selects the color to spawn next.
	/// </summary>
	private int colorIndex;

	//static values
	public static int Score = 0;
	/// <summary>
	/// These statics outlive a LoadLevel reload, which is why Start zeroes them;
	/// CollectorStartColor adds to Score and LostCubes, and TimerScript reads GameStarted.
	/// </summary>
	public static float FinalScore = 0.0f;
	public static int LostCubes = 0;
	public static float LastRandomTime = 0f;
	public static bool GameStarted = false;

	//ARRAYS
	public static List<string> CubeTagArray = new List<string>();
		//Start function to set the game
		void Start()
		{
			// A cleared level or a game over leaves timeScale at 0, and that global setting
			// carries over into the reloaded scene, so it is restored here.
			Time.timeScale = 1;
			if(!PlayerPrefs.HasKey("BuyLives"))
			{
				PlayerPrefs.SetInt("BuyLives",StartLives);
			}
		
			print("saveme "+PlayerPrefs.GetInt("BuyLives"));
			// The HUD shows the stored retry count, not a per-level value; it changes only through
			// UseSave.
			HUDLivesCounter.text=PlayerPrefs.GetInt("BuyLives").ToString();

			Gameover.SetActive(false);
			LevelCleared.SetActive(false);

			LevelClearedScore.enabled=false;
			StartGame.SetActive(false);

			HUD.SetActive(false);
			BuyExtraLivesPopUp.SetActive(false);
			
		
			// The level label shows LevelName, which is also the PlayerPrefs key for this level's
			// score.
			LevelDisplay.GetComponent<UILabel>().text=LevelName;
			Score=0;
			FinalScore=0f;
			LostCubes = 0;
			GameStarted=false;
			
			speed = SetSpeed;
			// GetInt returns 0 when no score has been saved for this level yet.
			CurrentHighScore=PlayerPrefs.GetInt(LevelName);
			print("current level highscore= "+CurrentHighScore);
				
		}
	//Function to be called on touch start game
	public void StartGameOnFun()
	{
		StartGame.SetActive(true);
	}
	//Function to be called on touch start game Ok
	public void StartGameOK()
	{
		HUD.SetActive(true);
		StartGame.SetActive(false);
		// TimerScript.Update counts only while GameStarted is true, measuring from starttime, so
		// both are set before StartFun begins the spawn loop.
		TimerScript.starttime=Time.time;
		GameStarted=true;
		StartFun();
	}

	//Function to be called on Next Level
	public void NextLevel()
	{
		string lname= Application.loadedLevelName;
		// Strips the five-letter "Level" prefix and increments the number, e.g. "Level3" becomes
		// "3", then 4, and loads "Level4"; a scene name not in that form makes int.Parse throw.
		lname = lname.Remove(0,5);
		int i =int.Parse (lname);
		i=i+1;
		print("Level "+i);

		Application.LoadLevel("Level"+i);

	}
	
	void GameoverFun()
	{

		// With retries left, the counter and "Retry Level" are shown; at zero the counter is
		// hidden and the button text says none are left.
		if(PlayerPrefs.GetInt("BuyLives")>0)
		{
			SaveMeCounter_Label.enabled=true;
			SaveMeCounter_Label.text=PlayerPrefs.GetInt("BuyLives").ToString();
			SaveMeHARDCODETEXT.text="Retry Level";
		}
		else
		{
			SaveMeCounter_Label.enabled=false;
			SaveMeHARDCODETEXT.text="No Retries left!";
		}
		Gameover.SetActive(true);
		// Hides the purchase popup in case it was open when time ran out.
		BuyExtraLivesPopUp.SetActive(false);
	}

	void LevelClearedFun()
	{
		
		LevelCleared.SetActive(true);
		
	}
	public void UseSave()
	{
		// At zero retries nothing happens; otherwise one retry is spent and the current scene is
		// reloaded, and Start then resets the level state.
		if(PlayerPrefs.GetInt("BuyLives")>0)
		{
			PlayerPrefs.SetInt("BuyLives",PlayerPrefs.GetInt("BuyLives")-1);
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
	public void GetLives()
	{

		// Swaps the game over panel for the purchase popup.
		Gameover.SetActive(false);
		BuyExtraLivesPopUp.SetActive(true);

	}
	public void Buy5Lives()
	{
		print("IAP1");
	}

	public void Buy15Lives()
	{
		print("IAP2");
	}

	public void Buy30Lives()
	{
		print("IAP3");
	}

	//Function to be called on Restart
	public void Restart()
	{
		// Always returns to the first level, whatever level is loaded.
		Application.LoadLevel("Level1");
	}

		void ScoreDisplay()
		{
			LevelClearedScore.enabled=true;
			print("sec "+TimerScript.TimeFactor);

			// Shows the value stored under LevelName, which after a clear is the final score just
			// saved by StartFun.
			LevelClearedScore.text="Your Score Was: "+PlayerPrefs.GetInt(LevelName);

		}

		//Main controlling Function; To control the index of cube color instantiation
		void StartFun ()
		{
			// Re-runs on every spawn cycle: rebuilds the color list from the collectors' current
			// tags, since collectors change color or become Disabled after each hit.
			int liveCubes = 0;
			int collectorsOfColor = 0;
			CubeTagArray.Clear ();
			
			for(int i = 0; i <= Collectors.Length-1; i++)
			{
				// Collectors tagged Disabled are finished and no longer ask for cubes; all other
				// tags are colors.
				if(Collectors[i].tag != "Disabled")
				{
					CubeTagArray .Add(Collectors[i].tag);
				}
			}
			if(CubeTagArray.Count >0)
			{
				// Duplicates are kept, so colors held by more collectors are picked more often:
				// with tags Red, Red, Blue, the upper bound 3 is exclusive and Red comes up with
				// probability 2/3.
				colorIndex = UnityEngine.Random.Range (0, CubeTagArray.Count);
				
				
				// Spawned cubes are parented to this object, so its children with the chosen tag
				// are the cubes of that color still in play.
				foreach (Transform child in transform) 
				{
					if(CubeTagArray[colorIndex] == child.gameObject.tag)
					{
						liveCubes++;
					}
					
				}
				for(int i = 0; i <= Collectors.Length-1; i++)
				{
					if(Collectors[i].tag == CubeTagArray[colorIndex])
					{
						collectorsOfColor++;
					}
				}
				// Spawns only while cubes of this color are fewer than collectors wanting it: 2
				// red collectors and 1 live red cube give 1 < 2, so another red cube is spawned.
				if(liveCubes < collectorsOfColor)
				{
					// Cancelling first keeps exactly one pending StartFun, so repeated calls never
					// start parallel spawn chains.
					CancelInvoke("StartFun");
					CubeInstantiate(CubeTagArray[colorIndex]);
					
				}
				else
				{
					CancelInvoke("StartFun");
					// Every collector of this color already has a cube on the way, so the pick is
					// retried shortly with a fresh random color.
					Invoke("StartFun",0.06f);
					
				}
			}
			else
			{
				// An empty list means every collector is Disabled, so the level is cleared and no
				// further spawning is scheduled.
				CancelInvoke("StartFun");
				
				print("LEVEL CLEARED");
				
				print ("FINALLL:  LOST CUBES "+LostCubes);
			
				// Freezes the game; Start sets the scale back to 1 on the next scene load.
				Time.timeScale=0;
				
				LevelClearedFun();
				// Remaining seconds weight the hit score: 45 seconds left and Score 60 give
				// FinalScore 2700.
				FinalScore = TimerScript.TimeFactor*Score;
				
				// The new value is written under LevelName whether or not it beats the stored
				// score.
				PlayerPrefs.SetInt(LevelName,(int)FinalScore);
				ScoreDisplay();

				print("FINALLL: SCORE "+LevelName+" "+PlayerPrefs.GetInt(LevelName));
			
				print ("Score "+Score);
				print("time "+TimerScript.TimeFactor);
			}
			
		}

			//Cube instantiating functions, should be called by StartFun only
				void CubeInstantiate(string color)
				{
					// Repeats the count from StartFun for the given color and spawns only if a
					// collector of that color still lacks a cube.
					int collectorsOfColor = 0;
					int liveCubes = 0;
					
					foreach (Transform child in transform) 
					{
						if(color == child.gameObject.tag)
						{
							liveCubes++;
						}
					}
					for(int i = 0; i <= Collectors.Length-1; i++)
					{
						if(Collectors[i].tag == color)
						{
							collectorsOfColor++;
						}
					}
					
					if(liveCubes < collectorsOfColor)
					{
						// The five branches differ only in prefab and tag; any other color spawns
						// nothing and schedules no further StartFun.
						if(color=="Red")
						{
							
							GameObject  myCube = Instantiate(Cube_Red.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
							myCube.gameObject.name = "Cube_"+color;
							myCube.name="Cube_Red";
							// Every cube starts at the CubeInstantiator's position, whatever
							// position was passed to Instantiate.
							myCube.transform.position = CubeInstantiator.transform.position;
							myCube.gameObject.tag = "Red";
							
							// This parenting is what lets StartFun and CubeInstantiate count live
							// cubes by walking this object's children.
							myCube.transform.parent = transform; // parenting the instantiated cube 

							
							// SendMessage reaches every component on the object named CollectorAI;
							// SoundController there defines SpawnSoundFun.
							GameObject.Find("CollectorAI").SendMessage("SpawnSoundFun");
							// Schedules the next spawn cycle; TimeInterval sets the gap between
							// cubes.
							Invoke("StartFun",TimeInterval);
							LastRandomTime=Time.time;

					
						}
						else if(color=="Blue")
						{
							
							GameObject  myCube = Instantiate(Cube_Blue.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
							myCube.gameObject.name = "Cube_"+color;
							myCube.name="Cube_Blue";
							myCube.transform.position = CubeInstantiator.transform.position;
							myCube.gameObject.tag = "Blue";
							
							myCube.transform.parent = transform;
							
							GameObject.Find("CollectorAI").SendMessage("SpawnSoundFun");
							Invoke("StartFun",TimeInterval);
							LastRandomTime=Time.time;

						}
						else if(color=="Purple")
						{
							
							GameObject  myCube = Instantiate(Cube_Purple.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
							myCube.gameObject.name = "Cube_"+color;
							myCube.name="Cube_Purple";
							myCube.transform.position = CubeInstantiator.transform.position;
							myCube.gameObject.tag = "Purple";
								
							myCube.transform.parent = transform;
								
							GameObject.Find("CollectorAI").SendMessage("SpawnSoundFun");
							Invoke("StartFun",TimeInterval);
							LastRandomTime=Time.time;
						}
						else if(color=="Green")
						{
							GameObject  myCube = Instantiate(Cube_Green.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
							myCube.gameObject.name = "Cube_"+color;
							myCube.name="Cube_Green";
							myCube.transform.position = CubeInstantiator.transform.position;
							myCube.gameObject.tag = "Green";
								
							myCube.transform.parent = transform;
							
							GameObject.Find("CollectorAI").SendMessage("SpawnSoundFun");
							Invoke("StartFun",TimeInterval);
							LastRandomTime=Time.time;
						}
						else if(color=="Yellow")
						{
							GameObject  myCube = Instantiate(Cube_Yellow.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
							myCube.gameObject.name = "Cube_"+color;
							myCube.name="Cube_Yellow";
							myCube.transform.position = CubeInstantiator.transform.position;
							myCube.gameObject.tag = "Yellow";
							
							myCube.transform.parent = transform;
							
							GameObject.Find("CollectorAI").SendMessage("SpawnSoundFun");
							Invoke("StartFun",TimeInterval);
							LastRandomTime=Time.time;
						}
						
					}
					else
					{
						print("else");
						// No cube is needed for this color, so the pending cycle is dropped and a
						// new pick is made at once.
						CancelInvoke("StartFun");
						StartFun();
						
					}
				}

					void CubeInstantiateLast(string color)
					{
						print("CubeInstantiateLast");
						if(color=="Red")
						{
							
							GameObject  myCube = Instantiate(Cube_Red.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
							myCube.gameObject.name = "Cube_"+color;
							myCube.name="Cube_Red";
							myCube.transform.position = CubeInstantiator.transform.position;
							myCube.gameObject.tag = "Red";
							
							myCube.transform.parent = transform; // parenting the instantiated cube 
							
							
							GameObject.Find("CollectorAI").SendMessage("SpawnSoundFun");
							LastRandomTime=Time.time;
							
							
						}
						else if(color=="Blue")
						{
							
							GameObject  myCube = Instantiate(Cube_Blue.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
							myCube.gameObject.name = "Cube_"+color;
							myCube.name="Cube_Blue";
							myCube.transform.position = CubeInstantiator.transform.position;
							myCube.gameObject.tag = "Blue";
							
							myCube.transform.parent = transform;
							
							GameObject.Find("CollectorAI").SendMessage("SpawnSoundFun");
							LastRandomTime=Time.time;
							
						}
						else if(color=="Purple")
						{
							
							GameObject  myCube = Instantiate(Cube_Purple.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
							myCube.gameObject.name = "Cube_"+color;
							myCube.name="Cube_Purple";
							myCube.transform.position = CubeInstantiator.transform.position;
							myCube.gameObject.tag = "Purple";
							
							myCube.transform.parent = transform;
							
							GameObject.Find("CollectorAI").SendMessage("SpawnSoundFun");
							LastRandomTime=Time.time;
						}
						else if(color=="Green")
						{
							GameObject  myCube = Instantiate(Cube_Green.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
							myCube.gameObject.name = "Cube_"+color;
							myCube.name="Cube_Green";
							myCube.transform.position = CubeInstantiator.transform.position;
							myCube.gameObject.tag = "Green";
							
							myCube.transform.parent = transform;
							
							GameObject.Find("CollectorAI").SendMessage("SpawnSoundFun");
							LastRandomTime=Time.time;
						}
						else if(color=="Yellow")
						{
							GameObject  myCube = Instantiate(Cube_Yellow.gameObject, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
							myCube.gameObject.name = "Cube_"+color;
							myCube.name="Cube_Yellow";
							myCube.transform.position = CubeInstantiator.transform.position;
							myCube.gameObject.tag = "Yellow";
							
							myCube.transform.parent = transform;
							
							GameObject.Find("CollectorAI").SendMessage("SpawnSoundFun");
							LastRandomTime=Time.time;
						}
						
					}
	
		void Update()
		{
		
		}

}
