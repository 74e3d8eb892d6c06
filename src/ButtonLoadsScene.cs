/*
 * Button handlers that ask the shared AppManager for the main menu or level select. Free or paid
 * is picked by the current level.
 */
using UnityEngine;

public class ButtonLoadsScene : MonoBehaviour {

	public void LoadLevelSelectBasedOnCurrentLevel()
	{
	
		// Levels 0–12 count as free and 13 and above as paid, matching the level numbers
		// AppManager sets for each alias.
		if(DataManager.data.currentLevelNumber <= 12)
		{
			AppManager.app.LoadScene("Level Select Free");
		}
	
		else if(DataManager.data.currentLevelNumber >= 13)
		{
			AppManager.app.LoadScene("Level Select Paid");
		}

	}
	
	public void LoadFreeScene()
	{
		AppManager.app.LoadScene("Level Select Free");
	}
	
	public void LoadPaidScene()
	{
		AppManager.app.LoadScene("Level Select Paid");
	}

	public void LoadMainMenuScene()
	{
		AppManager.app.LoadScene("Main Menu");
	}

}
