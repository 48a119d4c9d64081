/*
 * Cycles tutorial hints, each shown for five seconds. closeAllFunction(0) stops the loops, and any
 * other value starts them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FarmTut : MonoBehaviour
{
    int tutList;
    int tutShowed;
    public GameObject[] highlightSquare;
    public Text TutTextField;
    string[] TutMsg = new string[] { "Go for farming by pressing action button", "Buy more field for more revenue", "Press sell button for sell your crop","Press Store button for buy coin"};
    void Start()
    {

    }


    /// <summary>
    /// Hides every highlight, then shows the message and box at tutShowed. The same index reads
    /// both arrays, so TutMsg needs at least as many entries as highlightSquare.
    /// </summary>
    IEnumerator tutStep()
    {
        foreach (GameObject box in highlightSquare)
        {
            box.SetActive(false);
        }
        TutTextField.text = TutMsg[tutShowed];
        highlightSquare[tutShowed].SetActive(true);
        yield return new WaitForSeconds(5f);
        // Wraps after the last highlight, so with four boxes the order is 0, 1, 2, 3, 0.
        if (tutShowed < highlightSquare.Length-1)
        {
            tutShowed++;
        }
        else
        {
            tutShowed = 0;
        }
        Debug.Log("tutStep " + tutShowed);
        // Restarting by name keeps the loop stoppable with StopCoroutine("tutStep").
        StartCoroutine("tutStep");
    }
    IEnumerator colorEffect()
    {
        yield return new WaitForSeconds(.5f);
        // Only waits and restarts itself, with no visible effect.
        StartCoroutine("colorEffect");
    }
    public void closeAllFunction(int a) {
       
        if (a == 0)
        {
            StopCoroutine("tutStep");
            StopCoroutine("colorEffect");
        }
        else
        {
            StartCoroutine("tutStep");
            StartCoroutine("colorEffect");
        }
           
    }
}
