/*
 * Over 0.8 s, slides the levels panel to local x -1280 and the background to -1360, bringing the
 * paid levels into view.
 */
using UnityEngine;

public class ButtonActionLevelsNext : MonoBehaviour {
	
	public GameObject levels;
	public GameObject background;

	public void MoveToPaidLevels()
	{
		
		LeanTween.moveLocalX(levels, -1280, 0.8f).setEase(LeanTweenType.easeInOutCirc);
		LeanTween.moveLocalX(background, -1360, 0.8f).setEase(LeanTweenType.easeInOutCirc);

	}
	

	
}
