/*
 * Opens the platform share flow through UM_ShareUtility with a fixed title, a blurb and the
 * sharepic texture.
 */
using UnityEngine;

public class ButtonActionShare : MonoBehaviour {

	public Texture2D sharepic;
	
	public void ShareGame()
	{
		
		UM_ShareUtility.ShareMedia("Little Painter!", "Teach your little ones how to mix colours then use those colours to paint a pic!", sharepic);
		
	}
	
}
