/*
 * Hitches farm implements to the tractor. When its trigger meets an implement tagged SprayM, SowM,
 * Trolley or Caltivatore, it shows the attach button and remembers that trigger. attachedObj then
 * links the implement's rigidbody to the vehicle's CharacterJoint and swaps to the detach button.
 * ditachAttachedObj undoes the link and restores the implement's physics. Static flags on GamePlay
 * record what is attached.
 */
using UnityEngine;
using System.Collections;

public class JointTrolly : MonoBehaviour
{
	private GamePlay player_State;
	
	[HideInInspector]
	public GameObject FarmEquipmentTrigger;
	private bool attached;
	
	void Start () 
	{
		attached = false;
		player_State =  FindObjectOfType(typeof(GamePlay)) as GamePlay;
	} 
	
	void Update () {
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "SprayM" || collider.gameObject.tag == "SowM" || collider.gameObject.tag == "Trolley"  || collider.gameObject.tag == "Caltivatore")
		{
			player_State.UI[9].transform.GetChild(2).gameObject.SetActive(true);
			// Only the latest trigger entered is kept, and attachedObj and ditachAttachedObj act
			// on it, so neither may run before an implement has been entered.
			FarmEquipmentTrigger = collider.gameObject;
			Debug.Log(FarmEquipmentTrigger.tag);
		}
	}
	
	void OnTriggerExit(Collider collider)
	{
		if (collider.gameObject.tag == "SprayM" || collider.gameObject.tag == "SowM" || collider.gameObject.tag == "Trolley"  || collider.gameObject.tag == "Caltivatore")
		{
			player_State.UI[9].transform.GetChild(2).gameObject.SetActive(false);
		}
	}
	
	public void attachedObj() 
	{
	
		attached=true;
		// The implement body is the trigger's parent. The cultivator becomes a child of the
		// vehicle at a fixed offset, and its collider height drops from 1.5 to 0.8; other
		// implements get zero drag.
		if(FarmEquipmentTrigger.tag == "Caltivatore") {
			GamePlay.caltivatoreAttached = true;
			FarmEquipmentTrigger.transform.parent.gameObject.transform.GetComponent<BoxCollider>().size = new Vector3(3.6f,0.8f,1.5f);
			FarmEquipmentTrigger.transform.parent.gameObject.transform.parent = player_State.Vehicles[0].transform;
			FarmEquipmentTrigger.transform.parent.gameObject.transform.localPosition = new Vector3(0f,  -1.05f,  -2.925f);
			FarmEquipmentTrigger.transform.parent.gameObject.transform.localRotation = Quaternion.Euler(0f,  0f,  0f);
		} else {
				FarmEquipmentTrigger.transform.parent.gameObject.GetComponent<Rigidbody>().drag = 0f;
			GamePlay.caltivatoreAttached = false;
		}
		// Hiding both triggers keeps the hitch from firing again while something is attached.
		transform.gameObject.SetActive(false);
		FarmEquipmentTrigger.SetActive(false);
		player_State.Force.transform.localScale = new Vector3(3f, 0f,  0f);
		player_State.UI[9].transform.GetChild(2).gameObject.SetActive(false);
		player_State.UI[9].transform.GetChild(3).gameObject.SetActive(true);
		GamePlay.trollyAttached  = true;
		Rigidbody connectedBody = FarmEquipmentTrigger.transform.parent.gameObject.GetComponent<Rigidbody>();
		CharacterJoint joint_character = player_State.Vehicles[0].GetComponent<CharacterJoint>();
		// Connecting the joint to the implement's rigidbody is what couples the implement to the
		// vehicle.
		joint_character.connectedBody = connectedBody;
		
		
		player_State.changeLookAtObj(1);
		
	}
	public void ditachAttachedObj() 
	{
		attached=false;
		player_State.UI[9].transform.GetChild(2).gameObject.SetActive(false);
		player_State.UI[9].transform.GetChild(3).gameObject.SetActive(false);
		transform.parent.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		Rigidbody connectedBody = transform.parent.gameObject.transform.GetChild(0).GetComponent<Rigidbody>();
		CharacterJoint joint_character = transform.parent.gameObject.GetComponent<CharacterJoint>();
		joint_character.connectedBody = connectedBody;
		player_State.Force.transform.localScale = new Vector3(2f, 0f,  0f);
		player_State.UI[9].transform.GetChild(2).gameObject.SetActive(false);
		FarmEquipmentTrigger.SetActive(true);
		FarmEquipmentTrigger.transform.parent.gameObject.transform.parent = null;
		player_State.Vehicles[0].GetComponent<Caltivate>().enabled = false;
		GamePlay.trollyAttached = false;
		GamePlay.caltivatoreAttached = false;
		// Restores the values attachedObj changed: drag 10 for towed implements, and collider
		// height back to 1.5 for the cultivator, which is also unparented above.
		if(FarmEquipmentTrigger.tag != "Caltivatore") {
			FarmEquipmentTrigger.transform.parent.gameObject.GetComponent<Rigidbody>().drag = 10f;
		} else {
			FarmEquipmentTrigger.transform.parent.gameObject.transform.GetComponent<BoxCollider>().size = new Vector3(3.6f,1.5f,1.5f);
		}
		
	}
	
	
	IEnumerator Initializ()
	{
		yield return new WaitForSeconds(1f);
		FarmEquipmentTrigger.SetActive(true);
	}
	
}
