/*
 * Main menu controller. It plays a volume-scaled click and opens the free or paid level select.
 * Each frame it shows the bought or not-bought group according to the purchase flag.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GameObject bought, notBought;
	public AudioSource ButtonClickSoundSource;
	public AudioClip ButtonClickSoundClip;

	public void PlayButtonClickSound() {
		switch(DataManager.data.volume){
			default:
				ButtonClickSoundSource.PlayOneShot(ButtonClickSoundClip, 0.0f);
				break;
			case 2:
				ButtonClickSoundSource.PlayOneShot(ButtonClickSoundClip, 1f);
				break;
			case 3:
				ButtonClickSoundSource.PlayOneShot(ButtonClickSoundClip, 1f);
				break;
			case 1:
				ButtonClickSoundSource.PlayOneShot(ButtonClickSoundClip, 0.5f);
				break;
			}
	}

	/// <summary>
	/// The scene name is built by appending the argument, so "Paid" requests "Level Select Paid".
	/// </summary>
	public void LoadLevels(string freeOrPaid) {
		// Sent by MainMenuButton with "Free" or "Paid".
		AppManager.app.LoadScene("Level Select " + freeOrPaid);
	}

	void Update(){
			// Exactly one of the two groups is active at any time.
			if (DataManager.data.levelExtrasBought == true) {
				notBought.SetActive(false);
				bought.SetActive(true);
			} else {
				notBought.SetActive(true);
				bought.SetActive(false);
			}
	}

}
