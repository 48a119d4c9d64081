/*
 * Counts each "Caltivated" object this trigger leaves, destroys it, and reports the running count
 * to GamePlay.checkGameStatus. The count is kept per Caltivator instance.
 */
using UnityEngine;

public class Caltivator : MonoBehaviour
{
    private int totalCount;
    private GamePlay player_State;
    void Start()
    {
        player_State = (GamePlay)FindObjectOfType(typeof(GamePlay));
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnTriggerExit(Collider collider)
    {
        
        if (collider.gameObject.tag == "Caltivated")
        {
            Destroy(collider.gameObject);
            totalCount++;
            player_State.checkGameStatus(totalCount);
         
        }
    }
}
