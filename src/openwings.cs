using UnityEngine;

public class openwings : MonoBehaviour
{
    // Opens the sprayer's wings when it enters the field
    public void startAnimation()
    {
        GetComponent<Animator>().SetBool("Open", true);
    }

    // Folds them again when it leaves
    public void reverseAnimation()
    {
        GetComponent<Animator>().SetBool("Open", false);
    }
}
