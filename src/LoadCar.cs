/*
 * Spawns the two vehicles for the selected car and moves player control between them. Each
 * CarState row gives the Players indexes for slots 0 and 1, which spawn at children 0 and 1 of
 * objPostion. The object carrying this script and GamePlay is reparented under whichever vehicle
 * is controlled. switchCar flips which vehicle has its controller, audio and user control enabled
 * and the "Player" tag.
 */
using UnityEngine;

public class LoadCar : MonoBehaviour {

  /// <summary>
  /// Indexed as CarNumber - 1. For example, CarNumber 3 selects row 2, which puts Players[0] in
  /// slot 0 and Players[3] in slot 1.
  /// </summary>
  int[ , ] CarState = {{0,2},
					   {1,2},
					   {0,3},
					   {1,3}
					  };
  GamePlay gameplay;
  public GameObject objPostion;
  [HideInInspector]
  public bool gotParet;
	// Use this for initialization
	void Start () 
	{
		gameplay = GetComponent<GamePlay>();
		// Allocated here, so loadCar must run after this Start.
		gameplay.Vehicles = new GameObject[2];
		gotParet = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void loadCar()
	{
		for(int i=0; i<4; i++)
		{
			for(int j=0; j<2; j++)
			{
				// Only the row matching CarNumber spawns anything, so a CarNumber outside 1–4
				// creates no vehicles.
				if(i == gameplay.CarNumber - 1)
				{
					gameplay.Vehicles[j] =  Instantiate(gameplay.Players[CarState[i,j]], objPostion.transform.GetChild(j).transform.position, objPostion.transform.GetChild(j).transform.rotation) as GameObject;
					
							MonoBehaviour car_Controller = gameplay.Vehicles[j].GetComponent ("CarController") as MonoBehaviour;
							MonoBehaviour car_Audio = gameplay.Vehicles[j].GetComponent ("CarAudio") as MonoBehaviour;
							MonoBehaviour car_User_Control = gameplay.Vehicles[j].GetComponent ("CarUserControl") as MonoBehaviour;
						  	// gotParet lets only one vehicle take control. The harvest field task
						  	// gives slot 1 control with Force x scale 1. Every other case matches
						  	// at slot 0, which comes first, with scale 2.
						  	if(!gotParet)
						  	{
						  		if(gameplay.cropNum == 3 && j==1 && gameplay.sellCropNumber == 4)
						  		{
						  			gameplay.Force.transform.localScale = new Vector3(1,0,0);
						  			gotParet = true;
						    		transform.parent = gameplay.Vehicles[j].transform;
						    		transform.position = gameplay.Vehicles[j].transform.position;
						    		transform.rotation = gameplay.Vehicles[j].transform.rotation;
						    		car_Audio.enabled = true;
						    		car_User_Control.enabled = true;
						    		car_Controller.enabled = true;
						  		}
						  		else if(gameplay.cropNum != 3)
						  		{
						  			gameplay.Force.transform.localScale = new Vector3(2,0,0);
						  			gotParet = true;
						    		transform.parent = gameplay.Vehicles[j].transform;
						    		transform.position = gameplay.Vehicles[j].transform.position;
						    		transform.rotation = gameplay.Vehicles[j].transform.rotation;
						    		car_Audio.enabled = true;
						    		car_User_Control.enabled = true;
						    		car_Controller.enabled = true;
						  		}
						  		else if(gameplay.sellCropNumber != 4)
						  		{
						  			Debug.Log("j == 1");
						  			gameplay.Force.transform.localScale = new Vector3(2,0,0);
						  			gotParet = true;
						    		transform.parent = gameplay.Vehicles[j].transform;
						    		transform.position = gameplay.Vehicles[j].transform.position;
						    		transform.rotation = gameplay.Vehicles[j].transform.rotation;
						    		car_Audio.enabled = true;
						    		car_User_Control.enabled = true;
						    		car_Controller.enabled = true;
						  		}
						  	}
						
				}
			}
		}
	}

	public void switchCar()
	{
		// Expects one vehicle to be enabled. If vehicle 0 is enabled, it is disabled first in the
		// loop, and vehicle 1 is then enabled in the same pass.
		for(int i=0; i < 2; i++)
		{
		    MonoBehaviour car_Controller = gameplay.Vehicles[i].GetComponent ("CarController") as MonoBehaviour;
		    MonoBehaviour car_Audio = gameplay.Vehicles[i].GetComponent ("CarAudio") as MonoBehaviour;
		    MonoBehaviour car_User_Control = gameplay.Vehicles[i].GetComponent ("CarUserControl") as MonoBehaviour;
		    
		    if(car_Controller.enabled)
		    {
		    	car_Audio.enabled = false;
		    	car_User_Control.enabled = false;
		    	
		    	car_Controller.enabled = false;
			    // Adds heavy drag to the parked vehicle, removes its tag and disables all its
			    // audio sources.
			    gameplay.Vehicles[i].GetComponent<Rigidbody>().drag = 10;
			    gameplay.Vehicles[i].tag = "Untagged";


			    AudioSource[] myAudioSources = gameplay.Vehicles[i].gameObject.GetComponents<AudioSource>();
			    foreach (AudioSource aSource in myAudioSources)
			    {
			      aSource.enabled = false;
			      UnityEngine.Debug.Log(aSource.enabled);
			      
			    }
		    }
		    else
		    {
		      // Moves and reparents this object to the vehicle gaining control, then tags it and
		      // re-enables its scripts and audio.
		      transform.position=gameplay.Vehicles[i].transform.position;
		      transform.rotation=gameplay.Vehicles[i].transform.rotation;
		      transform.parent = gameplay.Vehicles[i].transform;
		      gameplay.Vehicles[i].tag="Player";

		      car_Audio.enabled=true;
		      car_User_Control.enabled=true;
		      car_Controller.enabled = true;
			    

			    AudioSource[] myAudioSources = gameplay.Vehicles[i].gameObject.GetComponents<AudioSource>();
			   foreach (AudioSource aSource in myAudioSources)
			    {
			      aSource.enabled = true;
			      UnityEngine.Debug.Log(aSource.enabled);
			      
			    }
		    }
	    }
  	}

  	public void attachedObj()
  	{
    	// Expects the first child of vehicle 0 to carry JointTrolly.
    	JointTrolly jointScript = gameplay.Vehicles[0].transform.GetChild(0).GetComponent<JointTrolly>();
    	jointScript.attachedObj();
  	}

  	public void ditachAttachedObj()
  	{
    	JointTrolly jointScript = gameplay.Vehicles[0].transform.GetChild(0).GetComponent<JointTrolly>();
    	jointScript.ditachAttachedObj();
  	}
}
