/*
 * Builds the playing field for the saved farm and task. StartCreatingLevel reads SellObjNum,
 * FarmNumber and Task from PlayerPrefs, where a missing key reads as 0. It then moves onto the
 * chosen farm, loads each farm's cycle and grain type, and picks the prefabs. Finally it either
 * activates a market sell trigger (sellCropNumber below 4) or fills a grid with crop or trigger
 * objects. Start must run first because the grain prefabs come from cropMain.
 */
using UnityEngine;

public class Creatplants : MonoBehaviour
{
    [HideInInspector]
    public string[] levelCycleName = new string[] {"levelCycle_1","levelCycle_2","levelCycle_3","levelCycle_4"};
 
    [HideInInspector]
    public string[] farmGraineName = new string[] { "farmGrain_1", "farmGrain_2", "farmGrain_3", "farmGrain_4" };

    [HideInInspector]
    public int farmNumber;
    [HideInInspector]
    public int farmState;
    [HideInInspector]
    public int cropNum;
    [HideInInspector]
    public int sellCropNumber;
    [HideInInspector]
    public GameObject instantiateObj1;
    [HideInInspector]
    public GameObject instantiateObj2;
    [HideInInspector]
    public GameObject _fieldTrigger;
    [HideInInspector]
    public int totalGrainTrigger;
    public GameObject[] fieldTrigger;
    public GameObject[] crop1;
    public GameObject[] crop2;
    public GameObject[] crop3;
    /// <summary>
    /// Jagged table of crop prefabs indexed by grain type, filled from crop1 to crop3 in Start.
    /// Only columns 0 and 1 of each row are read.
    /// </summary>
    public GameObject[][] cropMain = new GameObject[3][];
    public Material[] farmMaterials;
    public GameObject[] farm;
    public GameObject[] triggers;
    public GameObject[] sellTrigger;
    public GameObject[] collectionTrigger;
    [HideInInspector]
    public int[] xylength = new int[]{ 15, 15 };
    float xPos;
    float yPos;
    bool createMarket;
    [HideInInspector]
    public int[] taskLevel = new int[] { 50, 60, 70, 80 };
    [HideInInspector]
    public int[] eachLevelCycle = new int[4];
    /// <summary>
    /// Grain type saved for each farm, read in loadSaveData and used as the row of cropMain.
    /// </summary>
    [HideInInspector]
    public int[] farmGrainType = new int[4];
    void Start()
    {
        cropMain[0] = crop1;
        cropMain[1] = crop2;
        cropMain[2] = crop3;
    }   

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Advances the saved cycle of the current farm through 0..3, wrapping from 3 back to 0, so 1
    /// is saved as 2. It uses eachLevelCycle, so loadSaveData has to have run.
    /// </summary>
    public void saveLevelCycle()
    {
        if (eachLevelCycle[farmNumber] == 3)
        {
            PlayerPrefs.SetInt(levelCycleName[farmNumber], 0);
        }
        else
        {
            PlayerPrefs.SetInt(levelCycleName[farmNumber], eachLevelCycle[farmNumber] + 1);
        }
    }
    public void StartCreatingLevel() {
        // Integer division first: 15 / 2 is 7, so the grid starts at -7.
        xPos = xylength[0] / 2 * -1;
        yPos = xylength[1] / 2 * -1;
        sellCropNumber = PlayerPrefs.GetInt("SellObjNum");
        farmNumber = PlayerPrefs.GetInt("FarmNumber");
        cropNum = PlayerPrefs.GetInt("Task");
        Debug.Log(sellCropNumber+" sellCropNumber");
        Debug.Log(farmNumber + " FarmNumber");
        Debug.Log(cropNum + " CropNum");
        transform.position = farm[farmNumber].transform.position;
        // farmMaterials is indexed by task, so it needs an entry for each task value.
        farm[farmNumber].GetComponent<Renderer>().material = farmMaterials[cropNum];
        loadSaveData();
        // Tasks 0 to 2 spawn a trigger prefab. Task 2 also spawns the grain's column-0 crop, and
        // task 3 spawns the grain's column-1 crop. Any other task keeps whatever instantiateObj1
        // last held.
        if (cropNum==0||cropNum==1||cropNum==2) {
            instantiateObj1 = triggers[cropNum];
        }

        if (cropNum==2)
        {
            instantiateObj2 =cropMain[farmGrainType[farmNumber]][0];
        }
        if (cropNum == 3)
        {
            instantiateObj1 = cropMain[farmGrainType[farmNumber]][1];
        }
        Debug.Log(farmGrainType[farmNumber] + " farmGrainType");
        // Values 0 to 3 pick a sell trigger and skip planting entirely.
        if (sellCropNumber < 4)
        {
            placingMarket();
        }
        else
        {
            placingPlant();
        }
    }
    /// <summary>
    /// Saves the new grain type for the farm loaded last, then rebuilds the level so the change
    /// takes effect.
    /// </summary>
    public void getNewCropNumber(int corpNumber) {
        PlayerPrefs.SetInt(farmGraineName[farmNumber], corpNumber);
        StartCreatingLevel();
    }
    public void loadSaveData() {
        // Loops over levelCycleName's length, so it assumes farmGraineName and the two int arrays
        // have at least as many entries.
        for (int i = 0; i < levelCycleName.Length; i++) 
        {
            eachLevelCycle[i] = PlayerPrefs.GetInt(levelCycleName[i]);
            farmGrainType[i] = PlayerPrefs.GetInt(farmGraineName[i]);    
        }
    }
    public void placingPlant() {
        totalGrainTrigger = 0;
        collectionTrigger[0].SetActive(true);
        // The field-wide trigger exists only for tasks 0 to 2, matching the tasks that spawn
        // per-cell triggers.
        if (cropNum <= 2)
        {
            _fieldTrigger = Instantiate(fieldTrigger[cropNum], new Vector3(transform.localPosition.x, 0, transform.localPosition.z), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            _fieldTrigger.transform.parent = transform;
            _fieldTrigger.transform.localPosition = new Vector3(0, 0, 0);
        }
        // With xylength 15 the loop runs i from -7 to 6, so 14 by 14 gives 196 cells. At spacing 2
        // the local positions run from -14 to 12.
        for (float i = xPos; i < xylength[0] / 2; i++)
        {
            for (float j = yPos; j < xylength[1] / 2; j++)
            {
                GameObject _obj = Instantiate(instantiateObj1, new Vector3(transform.localPosition.x, 0, transform.localPosition.z), Quaternion.Euler(new Vector3(0, 30, 0))) as GameObject;
                _obj.transform.parent = transform;
                // For tasks 0 and 1 the per-cell objects are kept but hidden, acting only as
                // invisible triggers.
                if (cropNum < 2)
                {
                    _obj.GetComponent<Renderer>().enabled = false;
                }
                _obj.transform.localPosition = new Vector3(2 * i, .83f, 2 * j);
                totalGrainTrigger++;
                if (cropNum == 2) {
                    
                    GameObject _obj1 = Instantiate(instantiateObj2, new Vector3(transform.localPosition.x, 0, transform.localPosition.z), Quaternion.Euler(new Vector3(0, 30, 0))) as GameObject;
                    _obj1.transform.parent = transform;
                    _obj1.transform.localPosition = new Vector3(2 * i, .83f, 2 * j);
                }
                
            }
        }
        Debug.Log(totalGrainTrigger + " totalGrainTrigger");
    }

    /// <summary>
    /// Shows the sell trigger chosen by sellCropNumber, which must be below the array length
    /// (callers pass values under 4), plus the second collection trigger.
    /// </summary>
    public void placingMarket() {
       sellTrigger[sellCropNumber].SetActive(true);
        collectionTrigger[1].SetActive(true);
    }
}
