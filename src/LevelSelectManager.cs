/*
 * Runs the level-select screen. It plays a click at a loudness taken from the saved volume
 * setting. On start, it places the level strip and background on the page holding the current
 * level. Each frame, it shows either the purchase-only buttons or the buy buttons.
 */
using UnityEngine;

public class LevelSelectManager : MonoBehaviour {

	public GameObject buy_on_free, buy_on_paid, share_on_free, share_on_paid, reset_on_paid, hints_on_paid, level13icon;
	public GameObject levels, background;
	public AudioSource ButtonClickSoundSource;
	public AudioClip ButtonClickSoundClip;

	public void PlayButtonClickSound() {
		// Volume 1 plays at half loudness and 2 or 3 at full. Any other value, including 0, plays
		// at zero.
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

	void Start () {
		// Levels above 12 sit on the second page, so the strip moves to x -1280 and the background
		// to -1360. Level 12 or lower keeps the first page. Only x changes.
		if (DataManager.data.currentLevelNumber > 12) {
			levels.transform.localPosition = new Vector3(-1280f, levels.transform.localPosition.y, levels.transform.localPosition.z);
			background.transform.localPosition = new Vector3(-1360f, background.transform.localPosition.y, background.transform.localPosition.z);
		} else {
			levels.transform.localPosition = new Vector3(0f, levels.transform.localPosition.y, levels.transform.localPosition.z);
			background.transform.localPosition = new Vector3(1360f, background.transform.localPosition.y, background.transform.localPosition.z);
		}
	}
	
	void Update () {
		// Reset, hints and share show only after the extras are bought, and the buy buttons only
		// before.
		if (DataManager.data.levelExtrasBought == true) {
			reset_on_paid.SetActive(true);
			hints_on_paid.SetActive(true);
			buy_on_free.SetActive(false);
			buy_on_paid.SetActive(false);
			share_on_free.SetActive(true);
			share_on_paid.SetActive(true);
		} else {
			reset_on_paid.SetActive(false);
			hints_on_paid.SetActive(false);

			buy_on_free.SetActive(true);
			buy_on_paid.SetActive(true);
			share_on_free.SetActive(false);
			share_on_paid.SetActive(false);
		}
	}
}
