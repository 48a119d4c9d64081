/*
 * Stores the tutorial-completion keys and instruction texts, both indexed by task. Start reads
 * "Task" and shows the matching text in TutTextField, which must already be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {
	[HideInInspector]
	public int task;
	[HideInInspector]
	public Text TutTextField;
	[HideInInspector]
	public string [ ] TutComplete = {"TutComplete1", "TutComplete2", "TutComplete3", "TutComplete4", "TutComplete5"};
	[HideInInspector]
	public string [ ] TutText = {"Attach Cultivator To The Tractor and Cultivate Field To Complete Task", "Attach Sow Machine To The Tractor and Sow Field To Complete Task", 
                        "Attach Spray Machine To The Tractor and Spray Chemical In Field To Complete Task ",
                        "Pick Harvester To Harvesting of Field", 
                        "Pick Tractor And Attach Torrley To Tractor Than Follow Arrow to Get Crop and Sell Them In Market To Earn Money"};	
	// Use this for initialization
	void Start () 
	{
		// Reassigned in Start, so these texts replace any serialized values.
		TutText = new string[] {"Attach Cultivator To The Tractor and Cultivate Field To Complete Task", "Attach Sow Machine To The Tractor and Sow Field To Complete Task", 
                        "Attach Spray Machine To The Tractor and Spray Chemical In Field To Complete Task ",
                        "Pick Harvester To Harvesting of Field", 
                        "Pick Tractor And Attach Torrley To Tractor Than Follow Arrow to Get Crop and Sell Them In Market To Earn Money"};
		// Must be 0–4 to index TutText.
		task = PlayerPrefs.GetInt("Task");
		TutTextField.text = TutText[task];
	}
}
