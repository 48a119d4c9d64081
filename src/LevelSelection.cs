/*
 * Drives the farm overview screen by reading PlayerPrefs again every frame through gameState: the
 * coin total, the grain stored in three slots, each farm's unlock flag and its current crop stage.
 * An unlocked farm shows a button labelled with its next action and its stage name; a locked farm
 * shows a buy button instead. Choosing a farm saves its index and stage and loads Level1. Selling
 * grain saves the slot to sell and loads the same scene. Buying a farm spends coins and sets that
 * farm's unlock key.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	public Image btnContainer;
	public Text TotalCoin, TotalXp;
	public float smooth;
	private int LevelNumber;
	public Button[] ActionBttn;
	public Text[] ActionText;
	public Text[] StateText;

	public Button[] BuyBttn;

	public Image[] Arrow;
	public Text[] Price;
    public Text[] GrainQuantity;

    public Button SellBttn;

    private int totalCoins;
	public static int LevelCompleted;

	private string player_name;

    public GameObject[] storeSwitchPanel;

    public GameObject[] insufficient;

    private string[] ActionName = new string[] { "CULTIVAT", "SOW", "SPRAYE", "HARVEST" };
    private string[] StateName = new string[] { "DEAD", "CULTIVATED", "SOWED", "SPRAYED" };

    private string[] SavedGrainQuantity = new string[] { "SGQ_1", "SGQ_2", "SGQ_3" };
    private string[]DataSore1 = new string[] { "Farm_1_1", "Farm_1_2" , "Farm_1_3" , "Farm_1_4"};

	private string[]DataSore2 =new string[] {  "Farm_1" ,"Farm_2" , "Farm_3" ,"Farm_4"};

    /// <summary>
    /// Saved stage per farm, 0 to 3, used as an index into both ActionName and StateName; for
    /// example, stage 1 shows action SOW and state CULTIVATED.
    /// </summary>
    private int[] ActionState = new int[] { 0, 1, 1, 1, 1, 1, 1, 1};

	private int[] FarmUnlocked =new int[]{ 1, 1 , 1 , 1 , 1 , 1 , 1 , 1};
   private int[] _price = new int[] { 0, 7500, 7500, 7500, 80000, 100000, 120000, 140000 };

	 // Use this for initialization
	void Start () {
        // Reset on every entry, so only a later sellCrop call leaves a grain slot index from 0 to
        // 2 here when Level1 loads.
        PlayerPrefs.SetInt("SellObjNum", 4);

        if (PlayerPrefs.GetInt("soundOnOff") == 0) { if (AudioListener.pause) AudioListener.pause = false; }

		transform.GetComponent<AudioSource>().volume =PlayerPrefs.GetFloat("VolumeLevel");
		transform.GetComponent<AudioSource>().enabled=true;
		
		TotalXp.text = PlayerPrefs.GetInt ("TotalScore") + "";
		gameState();
	}

	// Update is called once per frame
	void Update () {
		gameState();
		
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("Vehicleselect");
		}
	}

	public void gameState(){
		totalCoins = PlayerPrefs.GetInt ("Coin");
		TotalCoin.text = totalCoins + "";

		for (int i=0;i<ActionBttn.Length;i++){
            if (i < 3)
            {
                GrainQuantity[i].text = PlayerPrefs.GetInt(SavedGrainQuantity[i])+" KG";

                int SellenterdFarm = 0;
                // The sell button is enabled when any of the three slots holds more than zero
                // grain.
                for (int j=0;j<3;j++)
                {
                    int sqty= PlayerPrefs.GetInt(SavedGrainQuantity[j]);
                    if (sqty > 0)
                    {
                        SellenterdFarm++;
                     
                    }
                }

                if (SellenterdFarm == 0)
                {
                    SellBttn.interactable = false;
                }
                else
                {
                    SellBttn.interactable = true;
                }
            }

			ActionState[i]=PlayerPrefs.GetInt(DataSore1[i]);

			// Farm 0 has no unlock key and keeps its initial 1, so it is always shown as unlocked.
			if(i>0)
			{
				FarmUnlocked[i] =PlayerPrefs.GetInt(DataSore2[i] );
				Price[i].text = _price[i]+"";
			}
			
			if(i>0)
			{
				if(FarmUnlocked[i] ==0){//farms lock
					ActionBttn[i].gameObject.SetActive(false);
					BuyBttn[i].gameObject.SetActive(true);
				
				} else {
					ActionBttn[i].gameObject.SetActive(true);
					BuyBttn[i].gameObject.SetActive(false);
				}
			}

						if(FarmUnlocked[i]==1){
								ActionText[i].text= ActionName[ActionState[i]];
								StateText[i].text =StateName[ActionState[i]];
						} else {
								ActionText[i].text= "";
								StateText[i].text ="";
						}

		}

		
	}

	/// <summary>
	/// farmNumber indexes ActionState, so it is 0-based. The farm's current stage is saved as Task
	/// before Level1 loads.
	/// </summary>
	public void saveFarmNumber (int farmNumber) {
        PlayerPrefs.SetInt("FarmNumber", farmNumber);
        PlayerPrefs.SetInt("Task",  ActionState[farmNumber]);
     
        Application.LoadLevel("Level1");
             
       
    }
    public void sellCrop()
    {
        gameState();
        int sellenterdFarm=0;
        int sellobj = 0;
        for (int j = 0; j < 3; j++)
        {
            int sqty = PlayerPrefs.GetInt(SavedGrainQuantity[j]);
            if (sqty > 0)
            {
                sellenterdFarm++;
                if (sellenterdFarm == 1)
                {
                    sellobj = j;
                }

            }
        }

        if (sellenterdFarm!=0)
        {
            PlayerPrefs.SetInt("SellObjNum",sellobj);
            Application.LoadLevel("Level1");

        }
    }

	public void CheckLevel(int farmNumber){
	
	}

	public void StoreBttn(){
	// Panel 2 and panels 0 and 1 are shown in turn; each press flips which side is visible.
	if(storeSwitchPanel[2].activeSelf) {
		storeSwitchPanel[2].SetActive(false);
		storeSwitchPanel[1].SetActive(true);
		storeSwitchPanel[0].SetActive(true);}
		else
		{
		storeSwitchPanel[2].SetActive(true);
		storeSwitchPanel[1].SetActive(false);
		storeSwitchPanel[0].SetActive(false);}

	}
	public void buyCoinFromStore(){
	
	
	}

	public void buyFarm(int farmNumber){
		// The check uses the balance cached by the last gameState, while the deduction uses the
		// saved balance read fresh; for example, 10000 coins buying farm 1 (7500) leaves 2500 and
		// sets Farm_2.
		if(totalCoins>=_price[farmNumber]) {	
				int currentCoins = PlayerPrefs.GetInt ("Coin") - _price[farmNumber];
				PlayerPrefs.SetInt ("Coin", currentCoins);
				// farmNumber n unlocks key Farm_(n+1), the same key gameState reads through
				// DataSore2[n].
				if(farmNumber==1)
					PlayerPrefs.SetInt ("Farm_2", 1);
				else if(farmNumber==2)
					PlayerPrefs.SetInt ("Farm_3", 1);
				else if(farmNumber==3)
					PlayerPrefs.SetInt ("Farm_4", 1);

				gameState();
		}
		else
		{
			insufficient[0].SetActive(true);
		
		
		}
	}
   public void insufficientcoin()
    {
        insufficient[0].SetActive(false);
    }

    public void Level1()
    {
        Debug.Log("Load Level 1");
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Application.LoadLevel("Level1");
    }
	public void LevelSelection_Back(){
       Application.LoadLevel("Vehicleselect");
	}
}
