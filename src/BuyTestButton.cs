/*
 * Toggles the extras-bought flag. Turning it off relocks levels 13–25; turning it on unlocks only
 * level 13.
 */
using UnityEngine;

public class BuyTestButton : MonoBehaviour {


	public void TestBuy()
	{
		if(DataManager.data.levelExtrasBought == true)
		{
			DataManager.data.levelExtrasBought = false;

			for(int i=0; i < 13; i ++)
			{
				DataManager.data.levelLockedStatus[i + 13] = true;
				
			}
		}
		
		else
		{
			DataManager.data.levelExtrasBought = true;
			DataManager.data.levelLockedStatus[13] = false;
		}
			
	}
}
