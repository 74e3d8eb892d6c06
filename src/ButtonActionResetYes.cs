/*
 * Wipes all stars and locks every level, then unlocks level 0, and level 13 too if extras were
 * bought. It saves and returns to the levels panel.
 */
using UnityEngine;

public class ButtonActionResetYes : MonoBehaviour {
	
	public GameObject levels;
	public GameObject reset;

	public void ResetStars()
	{
		
		// Runs from index 0 to 25 inclusive, so both arrays need at least 26 entries.
		for(int i=0; i <= 25; i ++)
		{
			DataManager.data.levelStarsEarned[i] = 0;
			DataManager.data.levelLockedStatus[i] = true;
		}
		
		DataManager.data.levelLockedStatus[0] = false;
		
		if(DataManager.data.levelExtrasBought == true) 
		{
			DataManager.data.levelLockedStatus[13] = false;
		}
		
		DataManager.data.SaveGameData();
		
		reset.SetActive(false);
		levels.SetActive(true);
			
	}
	
	
}
