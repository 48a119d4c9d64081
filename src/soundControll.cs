/*
 * Offers two sound helpers: muteSound toggles the audio pause only when the saved soundOnOff is 0,
 * and sound_ unpauses audio under the same condition.
 */
using UnityEngine;

public class soundControll : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
void Update () {
	
	
	}
	
	
	
				public void muteSound(){
						    if (PlayerPrefs.GetInt ("soundOnOff") == 0) {
			
				                AudioListener.pause = !AudioListener.pause;
			                   }
		  }
  public void sound_(){
	    if(PlayerPrefs.GetInt("soundOnOff")==0){if(AudioListener.pause) AudioListener.pause=false;}
		}
}
