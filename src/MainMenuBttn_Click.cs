/*
 * Runs the main menu. On first launch it seeds default PlayerPrefs: volumes, the free first car,
 * and sound on. It then applies the saved volume, shows the saved score and matches the sound
 * button sprite to the pause state. Escape toggles an exit warning panel, and play and the store
 * link do nothing while that panel is open. resetGame wipes all saved data and runs Start again,
 * which seeds the defaults again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuBttn_Click : MonoBehaviour
{
	public  Sprite[] soundBttnTexture;
	public Image soudnBttn;
	public GameObject warning_panel;

	public static int TotalScore;
	 public static int Rateuspop;
	public const float DefaultVolumeLevel = 0.5f;

	public static string billingmessage;

	private bool Inout;
	public GameObject InOutObj;
	
	void Awake ()
	{
	}
	
	void Start ()
	{
		string _isLoginOnce = PlayerPrefs.GetString("_isLoginOnce");
		// After DeleteAll the flag key is gone, so this branch runs again.
		if (_isLoginOnce != "True") 
			{
			PlayerPrefs.SetString ("_isLoginOnce", "True");
			PlayerPrefs.SetFloat ("SFXVolumeLevel", 1f);
			PlayerPrefs.SetFloat ("VolumeLevel", DefaultVolumeLevel);
			PlayerPrefs.SetString ("AD", "True");
            PlayerPrefs.SetInt("Controller",0);
			// car1 is unlocked and selected, matching car 1's zero price in the vehicle shop.
			PlayerPrefs.SetInt("car1",1);
			PlayerPrefs.SetInt("car",1);
			PlayerPrefs.SetInt("soundOnOff",0);
		}
		
		if (_isLoginOnce == "True") 
			{
					print ( " isLoginOnce " + _isLoginOnce );
		}

		
		
		transform.GetComponent<AudioSource>().volume =PlayerPrefs.GetFloat("VolumeLevel");
		transform.GetComponent<AudioSource>().enabled=true;

		TotalScore = PlayerPrefs.GetInt ("TotalScore");

		Text myText = GameObject.Find("ScoreText").GetComponent<Text>();
		myText.text = "Score : " + TotalScore;

		 Rateuspop = 0;

		if(PlayerPrefs.GetInt("soundOnOff")==0){if(AudioListener.pause) AudioListener.pause=false;}
	 
	  if(AudioListener.pause)
		  {
			 // Sprite 1 marks sound paused; sprite 0 marks sound playing.
			 soudnBttn.overrideSprite = soundBttnTexture[1];
		  } else {
			 soudnBttn.overrideSprite = soundBttnTexture[0]; 
		   }


	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		
			if(!warning_panel.activeSelf) {
				warning_panel.SetActive(true);
			} else {
				warning_panel.SetActive(false);

				}

		}
	}

      public void resetGame(){
        
		PlayerPrefs.DeleteAll ();
		 
		Start();
      }
   public void warning_cancel(){
       warning_panel.SetActive(false);
   }
   /// <summary>
   /// The saved soundOnOff is 1 while paused and 0 while playing; the other screens unpause on load
   /// only when it is 0.
   /// </summary>
   public void soundOnOff(){
   
	    AudioListener.pause=!AudioListener.pause;
			    
						if(AudioListener.pause){
							 soudnBttn.overrideSprite = soundBttnTexture[1];
						   PlayerPrefs.SetInt("soundOnOff",1);
						   } else {
							 soudnBttn.overrideSprite = soundBttnTexture[0]; 	
						 PlayerPrefs.SetInt("soundOnOff",0);
						   }

   }
	
    public void buttonInOut()
    {
        Inout = !Inout;
        InOutObj.GetComponent<Animator>().SetBool("InOut", Inout);
    }
	//buttons
	
	public void Quit_app ()
		{
				Application.Quit ();
		}
		public void  play (){
		
		if(!warning_panel.activeSelf)
				Application.LoadLevel ("Vehicleselect");
		}
		
		public void Moregames(){
			if(!warning_panel.activeSelf)
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		}

}
