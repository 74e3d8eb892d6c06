/*
 * Closes the confirmation dialogue without changing anything and shows the levels panel again.
 */
using UnityEngine;

public class ButtonActionResetNo : MonoBehaviour {
	
	public GameObject levels;
	public GameObject dialogue;

	public void CloseDialogue()
	{
		
		dialogue.SetActive(false);
		levels.SetActive(true);
			
	}
	
	
}
