/*
 * Runs a farming level from spawn to completion. Start clears the shared flags and launches the
 * Initializ coroutine. That coroutine spawns the vehicles through LoadCar, plays a two-step
 * countdown on UI[6], and picks the HUD panels from saved tutorial and task values. It sets
 * sceneLoaded only once all of that is done. Every panel change goes through SetActiveItem, and
 * lastUi records which set to restore after the pause and warning panels close. changeLookAtObj
 * chooses the target the guide arrow follows, and checkGameStatus turns progress reports into a
 * task percentage or a completed level saved to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {

	/// <summary>
	/// True only between the end of the countdown in Initializ and the first LeveComplete call, so
	/// completion runs once per level.
	/// </summary>
	public static bool GameStart;
	public static int ParkingAreaLeft;
	public Sprite[] StartSprite;
	public GameObject[] UI, Players, tut;
	public GameObject arrow, shadow, Force;
    [HideInInspector]
	public GameObject PlayerVehicle;
    [HideInInspector]
	public GameObject[] Vehicles;
    [HideInInspector]
    public int CarNumber;
	[HideInInspector]
    public int currentlevel;
	GameObject[] parkingArea;

	// useful for UI stuff which will be visible in game play
	Image CollisionSprite;
	Text score_txt, fps, Coin_txt, task_txt;
	int levelname, totalParking, totalParked, life, lastUi, levelscore;

	int[] tempObj;
	bool sceneLoaded, showTime;
	public GameObject FarmEquipmentTrigger;
	TrollyManagement trollyData;
	Creatplants createPlants;
	/// <summary>
	/// Static, so other scripts can set it; changeLookAtObj reads it to choose between the trolley
	/// targets and the equipment.
	/// </summary>
	public static bool trollyAttached;
	public static bool caltivatoreAttached;
	[HideInInspector]
	public int totalCoin, totalScore, currentLevelTarget, grainForSale, grainSold, collectedOnTrolley, collected, cropNum, sellCropNumber;
	[HideInInspector]
	public GameObject lookAttarget;
    public GameObject[] farmEquipment;
	/// <summary>
	/// Stays 0 until checkGameStatus reaches the target with cropNum 3, then becomes 1;
	/// changeLookAtObj(2) branches on it.
	/// </summary>
	public int harvestingIsCompleted;
	public GameObject fade, camRig;
	AD Ad;
	[HideInInspector]
	public string[] SavedGrainQuantity = {"SGQ_1","SGQ_2","SGQ_3"};
	[HideInInspector]
	public int[] GrainQuantity = new int[3];
	/// <summary>
	/// Per-farm keys indexed by createPlants.farmNumber, each holding a cycle counter that
	/// LeveComplete keeps between 0 and 3.
	/// </summary>
	string[] DataSore1 = { "Farm_1_1", "Farm_1_2", "Farm_1_3", "Farm_1_4" };
	soundControll soundhandler;

	void Start () 
	{
		Ad = (AD)GetComponent(typeof(AD));
		GameStart = false;

		createPlants = (Creatplants)FindObjectOfType(typeof(Creatplants));
		Time.timeScale = 1;
		sceneLoaded = false;
		soundhandler = transform.GetComponent<soundControll>();
		soundhandler.sound_();
		harvestingIsCompleted = 0;
		trollyAttached = false;
		collected = 0;
		StartCoroutine(Initializ());


	}

	// Update is called once per frame
	void Update () 
	{
		// simple Pause menu with key

		if(Input.GetKeyDown(KeyCode.Escape) && sceneLoaded)
		{
			// Escape does nothing until Initializ has finished. Opening the warning panel UI[8]
			// freezes time, and closing it rebuilds the panel set from lastUi: 9 restores panels 5
			// and 9, and 11 restores 5, 9 and 11.
			RandomAd.AdLoaded=false;
				Debug.Log(lastUi);
				if(UI[8].activeSelf == false)
				{		
							tempObj = new int[1];
							tempObj[0] = 8;
							SetActiveItem(tempObj);
							Time.timeScale = 0.0f;
						}else
						{
							Debug.Log(lastUi);
							Time.timeScale = 1.0f;
							if(lastUi == 9)
							{
								tempObj = new int[2];
								tempObj[0] = 5;
								tempObj[1] = 9;
								SetActiveItem(tempObj);
							}
							else if(lastUi == 11)
							{
								tempObj = new int[3];
								tempObj[0] = 5;
								tempObj[1] = 9;
								tempObj[2] = 11;
								SetActiveItem(tempObj);
								lastUi = 11;
							}
							else 
							{
								tempObj = new int[1];
								tempObj[0] = lastUi;
								SetActiveItem(tempObj);
							}
					}
				
			
		}
	}
	// late updated is preffrable if you are following any object
	void LateUpdate () 
	{
		// arrow or indicater for which object to follow
			if(GameStart)
			{
				// LateUpdate only rotates the arrow each frame; changeLookAtObj swaps
				// lookAttarget.
				if(lookAttarget && sceneLoaded)
				{
			arrow.transform.LookAt(lookAttarget.transform);
			}
		}
	}

	/// <summary>
	/// Setup runs in a fixed order across timed waits, and the Escape key and the arrow stay
	/// inactive until sceneLoaded is set at the end.
	/// </summary>
	IEnumerator Initializ()
	{
		
		trollyData = GetComponent<TrollyManagement>();
		// Called directly so the trolley data is ready before anything below uses it.
		trollyData.Start();
		
		// Must be read before loadCar, which picks its spawn row as CarNumber - 1.
		CarNumber = PlayerPrefs.GetInt("car");

		findGameAssets();

		tempObj = new int[1];
		tempObj[0] = 6;
		SetActiveItem(tempObj);
		lastUi = 6;

		// By the time this wait ends, every Start on this object has run, so LoadCar has allocated
		// Vehicles before loadCar fills it.
		yield return new WaitForSeconds(0.1f);
		cropNum = PlayerPrefs.GetInt("Task");
		sellCropNumber = PlayerPrefs.GetInt("SellObjNum");
		LoadCar carLoader = transform.GetComponent<LoadCar>();

		carLoader.loadCar();

		camRig.transform.position = transform.position;
		camRig.transform.rotation = transform.rotation;

		Debug.Log(CarNumber);
		yield return new WaitForSeconds(1.4f);
		fade.SetActive(false);
		// Runs unless this is the harvest field task (cropNum 3 with sellCropNumber 4). It hides
		// the second vehicle and child 1 of UI[9], then spawns Players[5] when CarNumber > 2 (for
		// example 3) or Players[4] otherwise, at spawn point 1.
		if(cropNum != 3 || sellCropNumber != 4)
		{
			Vehicles[1].SetActive(false);
			UI[9].transform.GetChild(1).gameObject.SetActive(false);

			int tempVehicle = CarNumber > 2 ? 5 : 4;

			GameObject car = Instantiate(Players[tempVehicle], carLoader.objPostion.transform.GetChild(1).transform.position, carLoader.objPostion.transform.GetChild(1).transform.rotation) as GameObject;
		}
		yield return new WaitForSeconds(1.0f);

		Tutorial tutScript = GetComponent<Tutorial>();
		int uicheck;
		// The selling task checks tutorial flag slot 4; field tasks check the slot of
		// Tutorial.task, which Tutorial reads from the same "Task" key as cropNum.
		if(sellCropNumber != 4)
		{
			uicheck = PlayerPrefs.GetInt(tutScript.TutComplete[4]);
		}
		else
			uicheck = PlayerPrefs.GetInt(tutScript.TutComplete[tutScript.task]);

		// Countdown: StartSprite[0] for one second, then StartSprite[1] for one second, then play
		// begins.
		UI[6].gameObject.GetComponent<Image>().overrideSprite = StartSprite[0];
		yield return new WaitForSeconds(1.0f);
		
		UI[6].gameObject.GetComponent<Image>().overrideSprite = StartSprite[1];
		yield return new WaitForSeconds(1.0f);
		GameStart = true;
		// An unseen tutorial shows panels 5, 9 and 10 and starts the level. cropNum 1 shows panels
		// 5, 9 and 11 without calling StartCreatingLevel here. Every other case starts the level
		// with panels 5 and 9.
		if(uicheck == 0)
		{
			tempObj = new int[3];
			tempObj[0] = 5;
			tempObj[1] = 9;
			tempObj[2] = 10;
			SetActiveItem(tempObj);
			tutorial();
			createPlants.StartCreatingLevel();
		}
		else if(cropNum == 1)
		{
			tempObj = new int[3];
			tempObj[0] = 5;
			tempObj[1] = 9;
			tempObj[2] = 11;
			SetActiveItem(tempObj);
			lastUi = 11;
		}
		else
		{
			createPlants.StartCreatingLevel();
			tempObj = new int[2];
			tempObj[0] = 5;
			tempObj[1] = 9;
			SetActiveItem(tempObj);
			lastUi = 9;
		}

		yield return new WaitForSeconds(0.2f);

		// The selling task enables only the collider of farmEquipment[3] and aims the arrow with
		// mode 3; field tasks enable the equipment matching cropNum and use mode 0.
		if(sellCropNumber != 4)
		{
			disableExtraEqupment(3);
			changeLookAtObj(3);
		}
		else
		{
			disableExtraEqupment(cropNum);
			changeLookAtObj(0);
		}

		for(int i=0; i < GrainQuantity.Length; i++)
		{
			GrainQuantity[i] = PlayerPrefs.GetInt(SavedGrainQuantity[i]);
		}


		// cropNum 0 or 1 takes its percentage target from createPlants' level tables; other tasks
		// need 100 percent.
		if(cropNum < 2)
		{
			currentLevelTarget = createPlants.taskLevel[createPlants.eachLevelCycle[createPlants.farmNumber]];

		}
		else
			currentLevelTarget = 100;
		updateStatus(0);

		sceneLoaded = true;
		Ad.RequestInterstitial();

	}

	/// <summary>
	/// Disables the BoxCollider on child 0 of every equipment, then re-enables only index k, which
	/// must be a valid index.
	/// </summary>
	public void disableExtraEqupment(int k)
	{
		for(int j=0; j < farmEquipment.Length; j++)
		{
			farmEquipment[j].transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = false;
		}

		farmEquipment[k].transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
	}


	/// <summary>
	/// Modes: 0 is the initial aim, 1 follows an attach or detach in a field task, 2 is harvesting,
	/// 3 is selling, and 4 re-applies the initial aim. Modes 1 and 4 only delegate to 0, 2 or 3,
	/// and those never recurse, so recursion stays one level deep.
	/// </summary>
	public void changeLookAtObj(int i)
	{
		if(i == 0)
		{
			if(cropNum != 3)
			{
				lookAttarget = farmEquipment[cropNum];

				// Looked up by name and cast to MonoBehaviour; the arrow is shown only while this
				// vehicle's controller is enabled.
				MonoBehaviour cControl = Vehicles[0].GetComponent("CarController") as MonoBehaviour;

				if (cControl.enabled)
				{
					arrow.GetComponent<Renderer>().enabled = true;
				}else{
					arrow.GetComponent<Renderer>().enabled = false;
				}
			}
			else
			{
				lookAttarget = createPlants.farm[createPlants.farmNumber];

				MonoBehaviour cControl = Vehicles[1].GetComponent("CarController") as MonoBehaviour;

				if (cControl.enabled)
				{
					arrow.GetComponent<Renderer>().enabled = true;
				}else{
					arrow.GetComponent<Renderer>().enabled = false;
				}
			}
		}
		else if(i == 1)
		{
			if(sellCropNumber == 4)
			{
				if(cropNum != 3)
				{

					if(trollyAttached || caltivatoreAttached)
	          		{
		            	lookAttarget = createPlants.farm[createPlants.farmNumber];
					}
					else
					{
						lookAttarget = farmEquipment[cropNum];
					}
				}
				else
				{
					// The harvest task hands over to mode 2.
					changeLookAtObj(2);
        		}
			}
			else
				changeLookAtObj(3);
		}
		else if(i == 2)
		{
			// In harvest mode the arrow logic is inverted from mode 0: it is hidden while the
			// checked vehicle's controller is enabled.
			if(harvestingIsCompleted == 0)
     		{
				MonoBehaviour cControl = Vehicles[0].GetComponent("CarController") as MonoBehaviour;

				if (cControl.enabled)
				{
					arrow.GetComponent<Renderer>().enabled = false;
				}else{
					arrow.GetComponent<Renderer>().enabled = true;
				}
     		}
			else
			{
				MonoBehaviour cControl = Vehicles[1].GetComponent("CarController") as MonoBehaviour;

				if (cControl.enabled)
				{
					arrow.GetComponent<Renderer>().enabled = false;
				}else{
					arrow.GetComponent<Renderer>().enabled = true;
				}
									Debug.Log(trollyAttached + " " + collected);
				if(trollyAttached == true)
				{
					// With grain on the trolley, it shows the marker (child 2) of "TrollyTrigger"
					// and aims at child 3. With the trolley empty, it hides the marker and aims at
					// collectionTrigger[0].
					if(collected > 0)
					{
						
						
						GameObject trollyTrigger = GameObject.Find("TrollyTrigger");

						trollyTrigger.transform.GetChild(2).gameObject.GetComponent<Renderer>().enabled = true;

						lookAttarget = trollyTrigger.transform.GetChild(3).gameObject;

						
					}
					else
					{
						
						GameObject trollyTrigger = GameObject.Find("TrollyTrigger");

						trollyTrigger.transform.GetChild(2).gameObject.GetComponent<Renderer>().enabled = false;
						
						lookAttarget = createPlants.collectionTrigger[0];
					}
				}
				else
				{
					lookAttarget = farmEquipment[cropNum];
				}
			}
		}
		else if(i == 3)
		{

			MonoBehaviour cControl = Vehicles[1].GetComponent("CarController") as MonoBehaviour;

			if (cControl.enabled)
			{
				arrow.GetComponent<Renderer>().enabled = false;
			}else{
				arrow.GetComponent<Renderer>().enabled = true;
			}

					    
					    if(trollyAttached == true)
					    {
					      
					      Debug.Log(createPlants.sellTrigger[sellCropNumber].GetComponent<FillTrolley>().fill);

					      // A filled trolley aims at the sell trigger and turns on its last child
					      // as a marker. Otherwise it aims at collection point 1, turns on that
					      // marker and turns off the sell marker.
					      if(createPlants.sellTrigger[sellCropNumber].GetComponent<FillTrolley>().fill == true)
					      {
					          lookAttarget = createPlants.sellTrigger[sellCropNumber];
					          createPlants.sellTrigger[sellCropNumber].transform.GetChild(createPlants.sellTrigger[sellCropNumber].transform.childCount - 1).gameObject.SetActive(true);
					      }
					      else
					      {
					      	lookAttarget = createPlants.collectionTrigger[1];
					      	createPlants.collectionTrigger[1].transform.GetChild(createPlants.collectionTrigger[1].transform.childCount - 1).gameObject.SetActive(true);

					      	createPlants.sellTrigger[sellCropNumber].transform.GetChild(createPlants.sellTrigger[sellCropNumber].transform.childCount - 1).gameObject.SetActive(false);
					      }
					    }
					    else
					    {
					      // Without a trolley attached, the target is the selling equipment at
					      // index 3.
					      lookAttarget = farmEquipment[3];
					    }

		}
		else if(i == 4)
		{
			if(sellCropNumber == 4)
			{
				if(cropNum != 3)
				{
					changeLookAtObj(0);
				}
				else
				{
					changeLookAtObj(2);
				}
			}
			else
			{
				changeLookAtObj(3);
			}
		}

		Debug.Log(i);
	}

	public void checkGameStatus(int state)
	{
		// The target is that percentage of the level's grain triggers. For example, 200 triggers
		// at 80 gives 160, and a state of 120 then reports 75 percent. A state past the target
		// reports over 100.
		float targetState = ((createPlants.totalGrainTrigger/ 100f) * currentLevelTarget);

		if(targetState <= state)
		{
			// At the target, harvesting does not finish the level: it shows panel 12 and switches
			// the arrow to the trolley stage.
			if(cropNum == 3)
			{
				Debug.Log("SwithcVehicle");
				tempObj = new int[1];
				tempObj[0] = 12;
				SetActiveItem(tempObj);
				lastUi = 12;

				harvestingIsCompleted = 1;
				changeLookAtObj(2);
			}
			else
				LeveComplete();
		}	

		float progressState = ((state / targetState) * 100);

		updateStatus((int)progressState);
	}

	public void showControll()
	{
		tempObj = new int[2];
		tempObj[0] = 5;
		tempObj[1] = 9;
		SetActiveItem(tempObj);
		lastUi = 9;
	}

	public void updateStatus(int task)
	{
		// Coins and XP come from PlayerPrefs, not from the totalCoin or totalScore fields.
		Coin_txt.text = PlayerPrefs.GetInt("Coin") + string.Empty;
        int totalPoints = PlayerPrefs.GetInt("TotalScore");
		score_txt.text = "XP " + totalPoints;
        task_txt.text = "Task " + task + " %";
	}

	public void tutorial()
	{
		int i = PlayerPrefs.GetInt("Controller");
		Tutorial tutScript = GetComponent<Tutorial>();
		// The selling task replaces the instruction text with the selling entry.
		if(sellCropNumber != 4)
		{
			tutScript.TutTextField.text = tutScript.TutText[4];
		}
		// The control hint panels appear only when currentlevel is 1 or lower; the "Controller"
		// value 0 shows tut[1], and any other value shows tut[0].
		if(currentlevel > 1)
			return;
		if(i == 0)
		{
          //Tolterator
          tut[1].SetActive(true);
          tut[0].SetActive(false);
        //weel
        }else{
          tut[1].SetActive(false);
          tut[0].SetActive(true);
        }
      }

      public void hideTutorial()
      {
      	Tutorial tutScrip = GetComponent<Tutorial>();
      	if(sellCropNumber != 4)
      	{
      		tutScrip.TutTextField.text = tutScrip.TutText[4];
      		// Sets the same flag that Initializ checks, so the tutorial is skipped next time.
      		PlayerPrefs.SetInt(tutScrip.TutComplete[4], 1);
      	}
      	else
		{
			PlayerPrefs.SetInt(tutScrip.TutComplete[tutScrip.task], 1);
		}
		tempObj = new int[2];
		tempObj[0] = 5;
		tempObj[1] = 9;
		SetActiveItem(tempObj);
		lastUi = 9;
      }

      public void findGameAssets()
      {
      	// GameObject.Find only returns active objects, so these HUD texts must exist and be active
      	// when this runs.
      	Coin_txt = GameObject.Find("coin_txt").GetComponent<Text>();	
        score_txt = GameObject.Find("score_txt").GetComponent<Text>();
        task_txt = GameObject.Find("task_txt").GetComponent<Text>();
      }

      public void warning_cancel()
        {
        Time.timeScale=1.0f;

        RandomAd.AdLoaded=false;

        // The same panel restore as closing the warning panel with Escape, including restarting
        // time.
        if (lastUi == 9)
          {
						tempObj = new int[2];
						tempObj[0] = 5;
						tempObj[1] = 9;
            SetActiveItem(tempObj);
            }
          else if (lastUi == 11)
          {
						tempObj = new int[3];
						tempObj[0] = 5;
						tempObj[1] = 9;
						tempObj[2] = 11;
            SetActiveItem(tempObj);
            }
          else{
						tempObj = new int[1];
						tempObj[0] = lastUi;
            SetActiveItem(tempObj);
						}
          } //eo warning-cancel method

          public void sowPanelUpdate()
          {
          	lastUi = 9;
          }

	//Quit
	public void Quit_app()
	{

		Time.timeScale = 1;
		Application.LoadLevel("LevelSelection");
	}

	public void SetActiveItem(int[] obj)
	{
		// Hides every panel, then shows those whose index appears in obj. For example {5, 9}
		// leaves only UI[5] and UI[9] active. An empty array hides all panels, and indexes beyond
		// UI.Length are ignored.
		for(int i=0; i < UI.Length;i++)
		{
			if(UI[i])
			{
				UI[i].SetActive(false);
			}

			for(int j = 0; j < obj.Length; j++)
			{
				if(obj[j] == i)
				{
					UI[i].SetActive(true);
					
				}
			}
		}
	}


	//Pause game
	public void Pause()
	{
		// Time stops at 0, so Resume and the scene-loading methods must set it back to 1.
		Ad.ShowInterstitial();
		RandomAd.AdLoaded=false;
		soundhandler.muteSound();
		Time.timeScale = 0.0f;
		tempObj = new int[1];
		tempObj[0] = 3;
		SetActiveItem(tempObj);
		lastUi = 3;
	}

	public void Resume()
	{
		// Restores the gameplay panels 5 and 9 and requests the next interstitial.
		Time.timeScale = 1.0f;
		tempObj = new int[2];
		tempObj[0] = 5;
		tempObj[1] = 9;
		SetActiveItem(tempObj);
		soundhandler.muteSound();
		lastUi = 9;
		Ad.RequestInterstitial();

	}
	
	public void Level()
	{
		// Resets time first, because leaving from the pause panel would otherwise carry a
		// timeScale of 0 into the next scene.
		Time.timeScale = 1.0f;
		Application.LoadLevel("LevelSelection");
	}
	
	public void Menu()
	{
		Time.timeScale = 1.0f;
		Application.LoadLevel("MainMenu");
	}
	public void Vehicle()
	{
		Time.timeScale = 1.0f;
		Application.LoadLevel("Vehicleselect");
	}


    public void LeveComplete()
	{
		//level XP Coins

		if(GameStart == false)
		{
			// Returns early after the first completion.
			return;
		}
		GameStart = false;

		// The new array holds one zero, so only UI[0] is shown.
		tempObj = new int[1];
		
		SetActiveItem(tempObj);
		lastUi = 0;

		if(sellCropNumber == 4)
		{
			Debug.Log(sellCropNumber);
			// Field tasks advance the farm's cycle counter: 2 becomes 3, and 3 wraps to 0 and
			// calls createPlants.saveLevelCycle.
			int savedLevelNumCycle = PlayerPrefs.GetInt(DataSore1[createPlants.farmNumber]);
			if(savedLevelNumCycle == 3)
			{
				PlayerPrefs.SetInt(DataSore1[createPlants.farmNumber], 0);
				createPlants.saveLevelCycle();
			}
			else
			{
				PlayerPrefs.SetInt(DataSore1[createPlants.farmNumber], savedLevelNumCycle+1);
			}
		}


		// Each completed level adds 100 XP.
		int myTotal = PlayerPrefs.GetInt("TotalScore") + 100;
    	PlayerPrefs.SetInt("TotalScore", myTotal);

        GameObject temp = GameObject.Find("score_txt");
    	temp.GetComponent<Text>().text = "XP " + myTotal;
        

		updateStatus(100);
		Debug.Log ("LevelComplete");
		Ad.ShowInterstitial();
		for(int i=0; i < GrainQuantity.Length; i++)
		{
			PlayerPrefs.SetInt(SavedGrainQuantity[i], GrainQuantity[i]);
		}
	}

	public void GrainSold()
	{
		// Each grain sold pays 2 coins; for example, 15 grains add 30 to the stored total.
		int MoneySale = (grainSold * 2) + PlayerPrefs.GetInt("Coin");
		PlayerPrefs.SetInt("Coin", MoneySale);
	}
  
	public void AD1()
	{
		// Opens one of eight store pages chosen by RandomAd.AdNumber; any value outside 0–7 opens
		// nothing.
		if(RandomAd.AdNumber==0)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.cityhelicoptersimulatorgame");
		}
		else if(RandomAd.AdNumber==1)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightflypilotsimulator&hl=en");
		}
		else if(RandomAd.AdNumber==2)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightflysim");
		}
		else if(RandomAd.AdNumber==3)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightsimulator&hl=en");
		}
		else if(RandomAd.AdNumber==4)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.forageharvestersimulator");
		}
		else if(RandomAd.AdNumber==5)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.hillClimbdirttrucker");
		}
		else if(RandomAd.AdNumber==6)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.planeparkingsimulator");
		}
		else if(RandomAd.AdNumber==7)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.trainsimulatordrive");
		}

	}




}
