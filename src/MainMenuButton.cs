/*
 * Sprite button that glows while the mouse hovers over it. When clicked, it messages mainMenu to
 * load the level select named by freeOrPaid.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {

	public Sprite glowing, not_glowing;
	private SpriteRenderer spriteRenderer;
	public string freeOrPaid;
	public MainMenu mainMenu;
	
	void Start () {
		spriteRenderer = this.GetComponent<SpriteRenderer>();
	}
		
	void OnMouseEnter(){
		spriteRenderer.sprite = glowing;
	}

	void OnMouseExit(){
		spriteRenderer.sprite = not_glowing;
	}

	void OnMouseDown(){
		mainMenu.SendMessage("LoadLevels", freeOrPaid);
	}
	

}
