using UnityEngine;

public class TrollyManagement : MonoBehaviour {

	// At level start the trolley is empty and nothing is hitched. grain_obj stays active, since
	// FillTrolley and UnLoader find it and show it when grain moves in.
	public void Start () 
	{
		GamePlay.trollyAttached = false;
		GamePlay.caltivatoreAttached = false;
		GameObject.Find("grain_obj").GetComponent<Renderer>().enabled = false;
	}
}
