/*
 * Harvests crops by touch. Each "Wheat", "Barlley" or "Corn" object entering this trigger is
 * destroyed and adds one to GamePlay.collected, which the unloader later drains. A per-blade count
 * is also passed to checkGameStatus.
 */
using UnityEngine;

public class CutterBlade : MonoBehaviour
{
    GamePlay player_State;
    private int totalCount;
    void Start()
    {
        player_State = (GamePlay)FindObjectOfType(typeof(GamePlay));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Wheat")
        {
            Destroy(collider.gameObject);
            // collected lives on the shared GamePlay, so every blade adds to the same pool.
            // totalCount counts only this blade.
            player_State.collected += 1;
            totalCount++;
            player_State.checkGameStatus(totalCount);
        }
        if (collider.gameObject.tag == "Barlley")
        {
            Destroy(collider.gameObject);
            player_State.collected += 1;
            totalCount++;
            player_State.checkGameStatus(totalCount);
        }
        if (collider.gameObject.tag == "Corn")
        {
            Destroy(collider.gameObject);
            player_State.collected += 1;
            totalCount++;
            player_State.checkGameStatus(totalCount);
        }
    }

}
