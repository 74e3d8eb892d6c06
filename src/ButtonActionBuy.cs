/*
 * Swaps the levels panel for the buy dialogue.
 */
using UnityEngine;

public class ButtonActionBuy : MonoBehaviour {
	
	public GameObject levels;
	public GameObject buy;

	public void ShowBuyDialogue()
	{
		
		levels.SetActive(false);
		buy.SetActive(true);
			
	}
	
	
}
