/*
 * Flips the shared hintsOn flag, updates the hints button sprite to match, then closes the hints
 * dialogue back to the levels panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonActionHintsYes : MonoBehaviour {
	
	public GameObject levels;
	public GameObject hints;
	
	public Image hintsButton;
	public Sprite hintsButton2Stars;
	public Sprite hintsButton3Stars;

	// Use this for initialization
	void Start () 
	{

	}

	public void ToggleHints()
	{
		
		if(DataManager.data.hintsOn == false)
		{
			DataManager.data.hintsOn = true;
			hintsButton.sprite = hintsButton3Stars;
		}

		else if(DataManager.data.hintsOn == true)
		{
			DataManager.data.hintsOn = false;
			hintsButton.sprite = hintsButton2Stars;
		}
		
		// The flag is changed only in DataManager's memory; it reaches storage when SaveGameData
		// runs.
		hints.SetActive(false);
		levels.SetActive(true);
			
	}
	
}
