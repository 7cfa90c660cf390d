using UnityEngine;

/// <summary>
/// Rotates the named switch to the next angle in AnglesAvailable on each click, wrapping from the
/// last angle to the first, and retags it with its direction.
/// </summary>
public class SwitchScript : MonoBehaviour {

	public int[] AnglesAvailable;
	public static int angleIndex=0;
	/// <summary>
	/// Set in Awake when this switch's current angle is in AnglesAvailable; reset for each switch.
	/// </summary>
	public static bool check=false;
	public string GameobjectName;
	public AudioSource BGAudiosource;
	public AudioClip audioclipSound;
	public AudioListener Listener;

	void Awake()
	{
		// The current rotation must appear in the array; otherwise the first click turns the
		// switch to the first angle. Array angles are compared as eulerAngles reads them, in 0..360.
		check=false;
		for(int i=0;i<=AnglesAvailable.Length - 1;i++)
		{
			if((AnglesAvailable[i]+360)%360==(int)transform.eulerAngles.y)
			{
				check = true;
			}
			if(AnglesAvailable[i]==0 || AnglesAvailable[i]==90 || AnglesAvailable[i]==270 || AnglesAvailable[i]==180 || AnglesAvailable[i]==-180 || AnglesAvailable[i]==-90 || AnglesAvailable[i]==-270 || AnglesAvailable[i]==360 )
			{
			}
			else
			{
				Debug.LogError("Please input correct values in Switch array");
			}
		}
		if(AnglesAvailable.Length>4)
		{
			Debug.LogError("Maximum number of values in switch array is 4");
		}
		
		if(check==false)
		{
			Debug.LogError("Current transform angle of gameobject Switch Direction must lie in between angles array: AnglesAvailable ");
		}
	}

		void ArrowDirectionControl()
		{
			
			// eulerAngles.y is read back in 0..360, so the negative cases never match, and an
			// angle like 89.99 truncates to 89 and sets no tag.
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
	void Update () 
	{
		// Every SwitchScript casts its own ray, but only the one whose GameobjectName matches the
		// hit object acts.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		RaycastHit hit;

		if (Physics.Raycast(ray, out hit ,1000))
		{
				if(Input.GetMouseButtonDown(0))
				{
					if(hit.collider.gameObject.name==GameobjectName)
					{
						// angleIndex is static and shared by all switches, so it is reset here: no
						// match leaves -1, and the switch turns to the first angle.
						angleIndex=-1;
						for(int i=0;i<=AnglesAvailable.Length - 1;i++)
						{
							if((int)hit.collider.transform.eulerAngles.y==(AnglesAvailable[i]+360)%360)
							{
								angleIndex=i;
							}
						}

					if(angleIndex==AnglesAvailable.Length-1)
					{
						angleIndex=0;
						Vector3 pos=new Vector3(0,0,0);
						pos.y=AnglesAvailable[angleIndex];
						hit.transform.eulerAngles=  pos;
						ArrowDirectionControl();
						
						//play sound code
						BGAudiosource.volume = 1f;
						BGAudiosource.clip= audioclipSound;
						BGAudiosource.Play();
						
					}
					else
					{
						Vector3 pos=new Vector3(0,0,0);
						pos.y=AnglesAvailable[angleIndex+1];
						hit.transform.eulerAngles=  pos;
						ArrowDirectionControl();
						
						//play sound code
						BGAudiosource.volume = 1f;
						BGAudiosource.clip= audioclipSound;
						BGAudiosource.Play();
						
					
					}
					}
				}
		}
	}
}
