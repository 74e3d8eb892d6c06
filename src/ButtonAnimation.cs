/*
 * Gives mouse feedback: hovering plays the Animation, and leaving rewinds it, stops it and resets
 * the local position to the origin. A click plays a sound and pulses the scale.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class ButtonAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseEnter()
	{
			GetComponent<Animation>().Play();
	}
	
	void OnMouseExit()
	{
			GetComponent<Animation>().Rewind();
			GetComponent<Animation>().Stop();
			
			transform.localPosition = new Vector3(0, 0, 0);
			
	}
	
	void OnMouseDown()
	{
		MasterAudio.PlaySound("GORE Stab 02 (mono)");
		
		LeanTween.scale(gameObject, new Vector3(1.2f, 1.2f, 1), 0.1f);
		// Delayed 0.1 s so the shrink starts just as the grow to 1.2 ends.
		LeanTween.scale(gameObject, new Vector3(1, 1, 1), 0.1f).setDelay(0.1f);
	}
}
