/*
 * Reacts to physical hits on the car. Hitting a "collision"-tagged object spawns one particle
 * effect at a contact point, schedules its removal after two seconds and vibrates the device.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarGameplay : MonoBehaviour
{
    public GameObject partical_prefab;
    public GameObject partical_prefab2;
   
    bool carActive;
    bool carDown;
    bool ispartical;
    bool ispartical2;
    GameObject particalobject;
    GameObject particalobject2;
    GamePlay player_State;
    int totalCount;
    // Start is called before the first frame update
    void Start()
    {
        player_State = (GamePlay)FindObjectOfType(typeof(GamePlay));
        ispartical = false;
       
    }
    // Update is called once per frame
    void Update()
    {
       
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "collision")
        {
            Debug.Log("collision");
            // ispartical lets only the first contact point of this collision spawn an effect. It
            // is cleared after the loop so the next collision can spawn again.
            foreach (ContactPoint contact in collision.contacts)
            {
                if (!ispartical)
                {
                    particalobject = Instantiate(partical_prefab, contact.point, Quaternion.identity) as GameObject;
                    killSelf(2f);
                    ispartical = true;
                }
               
            }
            Handheld.Vibrate();
            ispartical = false;
        }
        if (collision.gameObject.tag == "ground")
        {
            // Returns early before the game starts, but nothing follows in this branch, so a
            // ground hit has no effect either way.
            if (!GamePlay.GameStart)
                return;
        }
       
    }
    public void OnTriggerEnter(Collider collider)
    {
      
    }
    /// <summary>
    /// Runs the delayed destroy as a coroutine on this component, so it stops if the component's
    /// object is destroyed first.
    /// </summary>
    public void killSelf(float timeKill) {

        StartCoroutine(killNow(timeKill));
    }
    public IEnumerator Enemy()
    {
        yield return new WaitForSeconds(1);
        yield return new WaitForSeconds(0.5f);
    }

    public IEnumerator killNow(float timeKill)
    {
        // Captures the current effect at once, so a later collision that replaces particalobject
        // does not change which effect this timer destroys.
        GameObject blast = particalobject;
        yield return new WaitForSeconds(timeKill);
        Destroy(blast);
        yield return new WaitForSeconds(0.5f);
    }
}
