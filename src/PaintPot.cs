/*
 * At start, tints the pot sprite with the RGB colour that playManager maps its colour to.
 */
using UnityEngine;

public class PaintPot : MonoBehaviour {

	public colours colour;
	private SpriteRenderer spriteRenderer;
	public PlayManager playManager;
	
	void Start () {
		spriteRenderer = this.GetComponent<SpriteRenderer>();
		spriteRenderer.color = playManager.colourToRGB[colour];
	}
}
