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
    public void OnTriggerEnter(Collider ParkingArea)
    {
        if (ParkingArea.gameObject.tag == "Wheat")
        {
            Destroy(ParkingArea.gameObject);
            player_State.collected += 1;
            totalCount++;
            player_State.checkGameStatus(totalCount);
        }
        if (ParkingArea.gameObject.tag == "Barlley")
        {
            Destroy(ParkingArea.gameObject);
            player_State.collected += 1;
            totalCount++;
            player_State.checkGameStatus(totalCount);
        }
        if (ParkingArea.gameObject.tag == "Corn")
        {
            Destroy(ParkingArea.gameObject);
            player_State.collected += 1;
            totalCount++;
            player_State.checkGameStatus(totalCount);
        }
    }

}
