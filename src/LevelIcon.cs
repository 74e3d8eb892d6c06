/*
 * Draws one level-select icon from saved progress and starts that level when it is clicked. Every
 * frame, RefreshGraphic reads the lock flag and star count for levelNumber from DataManager.data.
 * It swaps the base sprite and shows or hides the picture and star overlays. LoadLevel stores the
 * level number and name before loading the "Play" scene, and it ignores locked levels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelIcon : MonoBehaviour {

	public int levelNumber;
	public string levelName;
	public Image graphicBase;
	public Sprite baseLocked, baseUnlocked;
	public Image graphicPic;
	public Sprite icon_pic_unlocked;
	public Image graphicStars;
	public Sprite graphic1Star, graphic2Stars, graphic3Stars;
	
	void Update () {
		RefreshGraphic();
	}
	
	public void RefreshGraphic() {
		if (DataManager.data.levelLockedStatus[levelNumber] == true) {
			graphicBase.sprite = baseLocked;
			graphicPic.gameObject.SetActive(false);
			graphicStars.gameObject.SetActive(false);
		} else {
			graphicPic.gameObject.SetActive(true);
			graphicBase.sprite = baseUnlocked;
			graphicStars.gameObject.SetActive(true);
			// The stars were just activated, so zero stars hides them again. A count outside 0 to
			// 3 keeps whatever star sprite was set before.
			switch (DataManager.data.levelStarsEarned[levelNumber])
			{
				case 0:
					graphicStars.gameObject.SetActive(false);
					break;
				case 1:
					graphicStars.sprite = graphic1Star;
					break;
				case 2:
					graphicStars.sprite = graphic2Stars;
					break;
				case 3:
					graphicStars.sprite = graphic3Stars;
					break;
			}
		}	
	}
	
	public void LoadLevel() {
		if (DataManager.data.levelLockedStatus[levelNumber] == false) {
			DataManager.data.currentLevelNumber = levelNumber;
			DataManager.data.currentLevelName = levelName;
			SceneManager.LoadScene("Play");
		}
	}	
}
