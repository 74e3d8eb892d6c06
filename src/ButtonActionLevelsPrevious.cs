/*
 * Over 0.8 s, slides the levels panel back to local x 0 and the background to 1360, returning to
 * the free levels.
 */
using UnityEngine;

public class ButtonActionLevelsPrevious : MonoBehaviour {
	
	public GameObject levels;
	public GameObject background;

	public void MoveToFreeLevels()
	{
		
		LeanTween.moveLocalX(levels, 0, 0.8f).setEase(LeanTweenType.easeInOutCirc);
		LeanTween.moveLocalX(background, 1360, 0.8f).setEase(LeanTweenType.easeInOutCirc);

	}
	

	
}
