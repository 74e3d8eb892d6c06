/*
 * Hides the levels panel and opens the reset confirmation dialogue.
 */
using UnityEngine;

public class ButtonActionReset : MonoBehaviour {
	
	public GameObject levels;
	public GameObject reset;

	public void ShowResetDialogue()
	{
		
		levels.SetActive(false);
		reset.SetActive(true);
			
	}
	
	
}
