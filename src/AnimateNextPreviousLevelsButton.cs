/*
 * Each time the object is enabled, it snaps to (startX, 0) and then tweens 20 units right and back
 * in an endless ping-pong.
 */
using UnityEngine;

public class AnimateNextPreviousLevelsButton : MonoBehaviour {

	public float startX;

	void OnEnable()
	{
		transform.localPosition = new Vector2(startX, 0);
		LeanTween.moveLocalX(gameObject, startX + 20, 0.8f).setEase(LeanTweenType.easeInOutCirc).setLoopType(LeanTweenType.pingPong);
	}

}
