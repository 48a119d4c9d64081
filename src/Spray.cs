/*
 * Sprays a field. Entering a "Field3" trigger shows the water object and opens the wings, and
 * leaving reverses both. Each "Spray" object touched is destroyed and counted, and the count goes
 * to GamePlay.checkGameStatus.
 */
using UnityEngine;

public class Spray : MonoBehaviour
{
    GamePlay player_State;
    private int totalCount;
    public GameObject water;
    openwings wing_state;
    // Start is called before the first frame update
    void Start()
    {
        player_State = (GamePlay)FindObjectOfType(typeof(GamePlay));
        // Takes the first openwings found in the scene, and the field triggers below depend on it
        // being present.
        wing_state = (openwings)FindObjectOfType(typeof(openwings));
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnTriggerEnter(Collider collider)
    {
        // Destroying the object on first touch means it is counted only once.
        if (collider.gameObject.tag == "Spray")
        {
            Destroy(collider.gameObject);
            totalCount++;
            player_State.checkGameStatus(totalCount);
        }
        if (collider.gameObject.tag == "Field3")
        {
            water.SetActive(true);
            wing_state.startAnimation();
        }
    }

    public void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Field3")
        {
            water.SetActive(false);
            wing_state.reverseAnimation();
        }
    }
}
