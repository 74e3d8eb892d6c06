/*
 * Closes the hints dialogue and brings back the levels panel, changing no setting.
 */
using UnityEngine;

public class ButtonActionHintsNo : MonoBehaviour {
	
	public GameObject levels;
	public GameObject hints;

	public void CloseHintsWindow()
	{
		
		hints.SetActive(false);
		levels.SetActive(true);
			
	}
	
	
}
