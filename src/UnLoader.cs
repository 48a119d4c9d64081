/*
 * Unloads harvested grain into a trolley while it sits in a "Container" trigger. Each frame it
 * moves one unit from GamePlay.collected to collectedOnTrolley, reports the percent transferred,
 * swings the unloader toward 90 degrees, animates its child's texture and grows grain_obj. When
 * collected runs out, or outside the trigger, the child is hidden and the arm eases back to 0.
 */
using UnityEngine;

public class UnLoader : MonoBehaviour
{
    bool isTrigger;
    Vector3 targetAngles;
    public Transform unLoader;
    public float changeInterval = .33f;
    public Texture[] textures;
    GameObject grain_obj;
    GamePlay player_State;
    /// <summary>
    /// Total amount at the start of an unload, used as the percent denominator. Zero means no
    /// unload is in progress.
    /// </summary>
    int tempState;
    // Start is called before the first frame update
    void Start()
    {
        isTrigger = false;
        player_State = (GamePlay)FindObjectOfType(typeof(GamePlay));
    }

    // Update is called once per frame
    void Update()
    {
        if (isTrigger && player_State.collected > 0)
        {
            player_State.collectedOnTrolley++;
            player_State.collected--;
            if (tempState==0) {
                // Taken after the first move, so it equals the full amount: collected 50 and
                // trolley 0 give 49 + 1 = 50. It resets only when collected reaches 0, so leaving
                // early keeps the old total.
                tempState = player_State.collected + player_State.collectedOnTrolley;
            }
            // Integer percent: with 1 of 50 moved, 100 / 50 gives 2.
            int percent = player_State.collectedOnTrolley * 100 / tempState;
            player_State.updateStatus(percent);
            targetAngles = new Vector3(0,90,0);
            // Lerps by deltaTime each frame, easing toward the target without a fixed end time.
            // About 1/60 of the gap closes per frame at 60 fps.
            unLoader.localEulerAngles = Vector3.Lerp(unLoader.localEulerAngles, targetAngles, Time.deltaTime*1);
            // Once collected is empty, the total is cleared for the next unload and GamePlay is
            // told to switch view.
            if (player_State.collected == 0)
            {
                tempState = 0;
                player_State.changeLookAtObj(2);
            }
            if (player_State.collected != 0)
            { 
                unLoader.GetChild(0).gameObject.SetActive(true);
                int index = Mathf.FloorToInt(Time.time / changeInterval);
                index = index % textures.Length;
                unLoader.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = textures[index];
                grain_obj.transform.localScale += new Vector3(0, .001f, 0);
            }
            else
            {
                unLoader.GetChild(0).gameObject.SetActive(false);
            }
           
        }
        else {
            unLoader.GetChild(0).gameObject.SetActive(false);
            targetAngles = new Vector3(0,0,0);
            unLoader.localEulerAngles = Vector3.Lerp(unLoader.localEulerAngles, targetAngles, Time.deltaTime * 1);
        }
    }
    void OnTriggerEnter(Collider collider)
    {
        Debug.Log(collider.gameObject.tag);
        if (collider.gameObject.tag == "Container")
        {
            unLoader.GetChild(0).gameObject.SetActive(true);
            isTrigger = true;
            // Found by name on entry and required by Update, which scales it while unloading.
            grain_obj = GameObject.Find("grain_obj");
            grain_obj.GetComponent<Renderer>().enabled = true;
            Debug.Log("ContaineEnter");
            Debug.Log(player_State.collected);
        }

    }
    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Container")
        {
            unLoader.GetChild(0).gameObject.SetActive(false);
            isTrigger = false;
            Debug.Log("ContainerExit");
        }

    }
}
