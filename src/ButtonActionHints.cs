/*
 * Reflects the shared hintsOn flag on a button and opens the hints dialogue. Each time the button
 * is enabled, it shows three stars if hints are on and one star if they are off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonActionHints : MonoBehaviour {

	public GameObject levels;
	public GameObject hints;
	
	public Image ButtonImage;
	public Sprite star1;
	public Sprite stars3;
	
	public Image hintsGuiImage;
	public Sprite hintsOn;
	public Sprite hintsOff;
	
	void OnEnable()
	{


		if(DataManager.data.hintsOn == false) 
		{
			ButtonImage.sprite = star1;
		}
		else if(DataManager.data.hintsOn == true) 
		{
			ButtonImage.sprite = stars3;
		}
		
	}
	
	public void ShowHintsDialogue()
	{
		// The dialogue image offers the opposite action: the hintsOn sprite while hints are off,
		// and hintsOff while they are on.
		if(DataManager.data.hintsOn == false) 
		{
			hintsGuiImage.sprite = hintsOn;
		}
		else if(DataManager.data.hintsOn == true) 
			{
			hintsGuiImage.sprite = hintsOff;
		}
		
		levels.SetActive(false);
		hints.SetActive(true);
			
	}
	
	
}
