/*
 * Moves grain between GamePlay's counters while the trolley sits in a "Container" trigger. In each
 * frame inside, it animates child 0's texture and, for each of the collect, fill and sell flags
 * that is set, moves one unit and scales grain_obj by 0.001 on y. collect drains
 * collectedOnTrolley into the current farm's grain stock, fill moves stock into grainForSale, and
 * sell moves grainForSale into grainSold. Each one ends by calling back into GamePlay.
 */
using UnityEngine;

public class FillTrolley : MonoBehaviour
{
    bool isTrigger;
    GamePlay player_State;
    Creatplants createPlants;
    GameObject grain_obj;
    public float changeInterval;
    public Texture[] textures;
    public bool fill;
    public bool sell;
    public bool collect;
    int tempState;
    void Start()
    {
        tempState = 0;
        isTrigger = false;
        player_State = (GamePlay)FindObjectOfType(typeof(GamePlay));
        createPlants = (Creatplants)FindObjectOfType(typeof(Creatplants));
    }

    // Update is called once per frame
    void Update()
    {
        if (isTrigger)
        {
            // Cycles textures over time: with changeInterval 0.25 and Time.time 1.3, floor(5.2) is
            // 5, and with 4 textures the index is 5 % 4 = 1.
            int index = Mathf.FloorToInt(Time.time / changeInterval);
            index = index % textures.Length;
            transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = textures[index];
            // Moves one unit per frame, so how fast it empties depends on frame rate.
            if (collect && player_State.collectedOnTrolley > 0)
            {
                Debug.Log("collect " + collect);
                player_State.GrainQuantity[createPlants.farmGrainType[createPlants.farmNumber]]++;
                Debug.Log(player_State.GrainQuantity[createPlants.farmGrainType[createPlants.farmNumber]]+" "+ createPlants.farmGrainType[createPlants.farmNumber] + " "+ createPlants.farmNumber);
                grain_obj.transform.localScale -= new Vector3(0, .001f,0);
                player_State.collectedOnTrolley--;
             
                // Ends only once the trolley is empty and harvesting is flagged complete. Until
                // then collect stays set and resumes when more arrives.
                if (player_State.collectedOnTrolley <=0 && player_State.harvestingIsCompleted == 1)
                {
                    
                    grain_obj.GetComponent<Renderer>().enabled = false;
                    Debug.Log(player_State.GrainQuantity[createPlants.farmGrainType[createPlants.farmNumber]]);
                    collect = false;
                    player_State.LeveComplete();
                }
            }
            if (fill)
            {
                Debug.Log("fill " + fill);
                grain_obj.transform.localScale += new Vector3(0, .001f, 0);
                // Takes from the stock of the grain being sold (sellCropNumber), not the farm's
                // own grain type.
                player_State.GrainQuantity[createPlants.sellCropNumber]--;
                player_State.grainForSale++;
                if (player_State.GrainQuantity[createPlants.sellCropNumber]<=0)
                {
                    fill = false;
                    player_State.changeLookAtObj(3);
                    transform.GetChild(0).gameObject.GetComponent<Renderer>().enabled = false;
                }
            }
            if (sell)
            {
                Debug.Log("sell " + sell);
                grain_obj.transform.localScale -= new Vector3(0, .001f,0);
                player_State.grainForSale--;
                player_State.grainSold++;
                // Ends when nothing is left for sale: it hides the grain, clears the flag and
                // completes the level.
                if (player_State.grainForSale <= 0)
                {
                    grain_obj.GetComponent<Renderer>().enabled = false;
                    sell = false;
                    player_State.GrainSold();
                    player_State.LeveComplete();
                }
            }
           
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        Debug.Log(collider.gameObject.tag);
        if (collider.gameObject.tag == "Container")
        {
            transform.GetChild(0).gameObject.SetActive(true);
            isTrigger = true;
            // Looked up by name on each entry, and required to exist because Update uses it.
            grain_obj = GameObject.Find("grain_obj");
            grain_obj.GetComponent<Renderer>().enabled = true;
            Debug.Log("ContaineEnter");
        }

    }
    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Container")
        {
            transform.GetChild(0).gameObject.SetActive(false);
            isTrigger = false;
            Debug.Log("ContainerExit");
        }
        
    }
}
