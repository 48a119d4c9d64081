/*
 * Shows one randomly chosen sprite from AdList on this object's Image, and picks again only after
 * AdLoaded is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomAd : MonoBehaviour
{
    public Sprite[] AdList;
	public static int AdNumber;
	public static bool AdLoaded;
	int randomNumber;
	
	int nextValue;
	bool newValue;
	
	void Start ()
	{
		AdLoaded = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!AdLoaded)
		loadAd();
	}
	
	void loadAd()
	{
        // The integer maximum is exclusive, so the pick runs from 0 to AdList.Length - 1; AdList
        // must be non-empty.
        AdNumber = Random.Range (0, AdList.Length);
        gameObject.GetComponent<Image>().overrideSprite = AdList[AdNumber]; 


		AdLoaded = true;
	}
}
