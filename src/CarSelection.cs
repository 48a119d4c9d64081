/*
 * Runs the vehicle shop. The coin balance and each car's unlock flag are read from PlayerPrefs,
 * and the chosen car's price and buy controls are shown only while that car is locked. Buying
 * deducts coins and writes the unlock flag. Picking a pack through pack1 plays a short transition
 * coroutine that swaps the visible vehicle, updates carNumber and refreshes the lock state. Drive
 * stores the selected car only if it is unlocked, then moves to the farm screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 
using System.Collections.Generic;




public class CarSelection : MonoBehaviour
{
	public Text TotalCoin;
	public Text Cost;
	public GameObject insufficient;

	public Image[] lockIcon;
	public Button buy;
	private int totalCoins;
	private int carNumber;


	/// <summary>
	/// 1 means unlocked. Index 0 is never loaded, so cars are numbered from 1, matching price and
	/// unlockCarData.
	/// </summary>
	private int[] iconOnOff = new int[]{ 			0, 1, 1, 1, 1};
		
	private int[] price= new int[]{ 0, 0, 2000 ,5000 ,10000};

	private string[] unlockCarData = new string[]{ "00","car1","car2","car3","car4"};


	int loadpack;
	public GameObject[] vehiclepack;
	public Button[] bttn;

	public GameObject particle;
	public Transform particle_pos;


	bool buttonclicked;

	public float fadeTime=0.5f; 
	public float fadeDelay; 
	public bool fadeInOnStart; 
	public bool fadeOutOnStart; 
	private bool logInitialFadeSequence;
	private Color[] colors;

	void Awake()
	{
	
	}

	// Use this for initialization
	void Start ()
	{
		if(PlayerPrefs.GetInt("soundOnOff")==0){if(AudioListener.pause) AudioListener.pause=false;}

		getSavedData ();

		TotalCoin.text = totalCoins + "";

		carNumber = 1;

		checkLockIcon ();
	}
	
	private void getSavedData()
	{
		totalCoins = PlayerPrefs.GetInt ("Coin");
		TotalCoin.text = totalCoins + "";

		for (int i=1;i<unlockCarData.Length;i++)
		{
			iconOnOff[i]= PlayerPrefs.GetInt(unlockCarData[i]);
		}
	}

	void Update()
	{
		// Reading again every frame keeps the balance text in step with coin changes saved by
		// other code.
		getSavedData ();	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
	}
	
	public void Drive_bttn ()
	{
		if(iconOnOff[carNumber]==1){
			PlayerPrefs.SetInt("car", carNumber);
		}
	
		Application.LoadLevel ("LevelSelection");
	}
	
	public void Buy_bttn ()
	{
		// Example: with 6000 coins, buying car 3 (price 5000) saves 1000 and sets the car3 flag;
		// checkLockIcon then reads the flag again and hides the buy controls.
		if(totalCoins>=price[carNumber])
		{
			int currentCoint = totalCoins - price [carNumber];
			PlayerPrefs.SetInt ("Coin", currentCoint);

			PlayerPrefs.SetInt(unlockCarData[carNumber],1);
			
			checkLockIcon ();
			TotalCoin.text = currentCoint + "";
		}
		else
		{
			insufficient.SetActive(true);
		}
	}
	
	public void Back_bttn ()
	{
		Application.LoadLevel ("MainMenu");
	}

	public void checkLockIcon ()
	{
		insufficient.SetActive (false);
		getSavedData();
		if (iconOnOff [carNumber] == 1) 
		{
			disableAllBuyStuff(false);
		} 
		else 
		{
			disableAllBuyStuff(true);
			Cost.text = price [carNumber] + "";
		}
	}

	public void pack1(int i)
	{
		loadpack = i ;
		
		StartCoroutine(Activepack());
	}

	/// <summary>
	/// true shows the lock icon, the buy button and the cost's parent panel; false hides them all.
	/// </summary>
	private void disableAllBuyStuff(bool truefalse)
	{
		lockIcon [0].enabled = truefalse;
		buy.interactable = truefalse;
		buy.gameObject.SetActive (truefalse);
		Cost.gameObject.transform.parent.gameObject.SetActive (truefalse);
	}

	IEnumerator Activepack()
	{
		
		Instantiate(particle,particle_pos.position,Quaternion.identity);
		
		disableAllBuyStuff(false);
		
		for(int i=0;i<vehiclepack.Length;i++)
		{
			// Pack buttons stay disabled for the one-second swap so a second pick cannot start an
			// overlapping coroutine.
			bttn[i].interactable = false;
		}
		yield return new WaitForSeconds(0.5f);
		for(int i=0;i<vehiclepack.Length;i++)
		{
			vehiclepack[i].SetActive (false);
		}
		yield return new WaitForSeconds(0.5f);
		// Packs are 1-based: pack 2 shows vehiclepack[1] and becomes carNumber 2. Its button is
		// then left disabled as the current choice.
		vehiclepack[loadpack-1].SetActive (true);
		carNumber = loadpack;
		checkLockIcon ();
		for(int i=0;i<vehiclepack.Length;i++)
		{
			bttn[i].interactable = true;
		}
		bttn [loadpack - 1].interactable = false;
		
		Destroy(GameObject.Find("GreenCore(Clone)"));
	}

}
