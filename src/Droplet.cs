/*
 * A coloured droplet that follows the mouse and reacts to splodges. StartDragging colours it from
 * PlayManager's colourToRGB and shows it under the pointer, and Update keeps it there while
 * DRAGGING. StopDragging hides it at once on success; on failure it tweens back to where the drag
 * began and then hides. While it overlaps a splodge trigger, it shows a happy, sad or normal face
 * and hands, but only when hints are on. Collisions record the touched splodge in
 * splodgeCollidedWith.
 */
using UnityEngine;

public class Droplet : MonoBehaviour {

	public PlayManager playManager;

	public dropletStates state;
	private SpriteRenderer spriteRenderer;
	
	public ParticleSystem particles;
	
	public colours colour;
	
	public SpriteRenderer face;
	public SpriteRenderer leftHand;
	public SpriteRenderer rightHand;

	public Sprite face_normal;
	public Sprite face_happy;
	public Sprite face_sad;
	
	public Sprite left_hand_normal;
	public Sprite left_hand_thumb_up;
	
	public Sprite right_hand_normal;
	public Sprite right_hand_thumb_down;
	
	// Use this for initialization
	void Start () 
	{
	
		spriteRenderer = GetComponent<SpriteRenderer>();
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(state == dropletStates.DRAGGING)
		{
				
			Vector3 point = Input.mousePosition;
			// Converts the pointer from screen to world space and keeps only x and y, so z becomes
			// 0.
			transform.localPosition = new Vector2( Camera.main.ScreenToWorldPoint(point).x, Camera.main.ScreenToWorldPoint(point).y );

		}


	}
	
	/// <summary>
	/// Local position where the current drag began; a failed drop tweens back here.
	/// </summary>
	public Vector2 startDrag;
	
	public void StartDragging(colours _colour)
	{
	
		//enable
		state = dropletStates.DRAGGING;
		SetColour(_colour);
		// The particles use the raw RGB, while SetColour lightens the body and face.
		particles.startColor = playManager.colourToRGB[_colour];
		
		Vector3 point = Input.mousePosition;
		transform.localPosition = new Vector2( Camera.main.ScreenToWorldPoint(point).x, Camera.main.ScreenToWorldPoint(point).y );
		
		// Recorded after the move to the pointer, so a failed drop returns to where the drag
		// started.
		startDrag = transform.localPosition;
		
		gameObject.SetActive(true) ;
		
	}
	
	public void StopDragging(bool successFailure)
	{
		
		if(successFailure == false)
		{
			//back to start
			state = dropletStates.RETURNING;
			// Stays visible for the 0.1 s return, then DisableAfterTween hides it.
			LeanTween.moveLocal(gameObject, startDrag, 0.1f).setOnComplete(DisableAfterTween);
		}
		
		else if(successFailure == true)
		{
			//disable
			SetEmotion(dropletEmotions.NORMAL);
			state = dropletStates.WAITING;
			gameObject.SetActive(false) ;
		}
	}
	
	/// <summary>
	/// Tween callback that gives the same reset as a successful drop: normal emotion, WAITING,
	/// hidden.
	/// </summary>
	void DisableAfterTween() 
	{
			SetEmotion(dropletEmotions.NORMAL);
			state = dropletStates.WAITING;
			gameObject.SetActive(false) ;
	}
	
	private void SetColour(colours _colour)
	{
	
		colour = _colour;
			
		Color _color = playManager.colourToRGB[_colour];
		// Adds 0.2 to each channel, for example (0.5, 0.2, 0.0) becomes (0.7, 0.4, 0.2). A channel
		// already at 1 becomes 1.2; Color does not clamp it here.
		_color.r += 0.2f;
		_color.g += 0.2f;
		_color.b += 0.2f;
		
		spriteRenderer.color = _color;
		face.color = _color;
		
	}
	
	/// <summary>
	/// WAITING means hidden and ready for the next drag. RETURNING lasts only during the tween
	/// home.
	/// </summary>
	public enum dropletStates {
		NO_STATE,
		WAITING,
		DRAGGING,
		RETURNING,
		}
		
	public enum dropletEmotions {
		NO_STATE,
		NORMAL,
		HAPPY,
		SAD,
		}
	
	private void SetEmotion(dropletEmotions emotion)
	{
		// With hints off, the face and hands keep their current sprites. NO_STATE matches no case
		// and also changes nothing.
		if(DataManager.data.hintsOn == false)
		{
			return;
		}
		
		switch(emotion)
		{
			case dropletEmotions.NORMAL:
				face.sprite = face_normal;
		leftHand.sprite = left_hand_normal;
		rightHand.sprite = right_hand_normal;
				break;
				
			case dropletEmotions.HAPPY:
				face.sprite = face_happy;
		leftHand.sprite = left_hand_thumb_up;
		rightHand.sprite = right_hand_normal;
				break;
				
			case dropletEmotions.SAD:
				face.sprite = face_sad;
		leftHand.sprite = left_hand_normal;
		rightHand.sprite = right_hand_thumb_down;
				break;
		}
	}

	public GameObject splodgeCollidedWith;
	
	void OnCollisionStay2D(Collision2D other)
	{
		// Keeps the last touching object tagged SPLODGE, renewed on every stay callback.
		if(other.gameObject.tag == "SPLODGE")
		{
			splodgeCollidedWith = other.gameObject;
		}
	}

	void OnCollisionExit2D(Collision2D other)
	{
		// Any contact ending clears this, even a non-splodge contact. A splodge still touching
		// sets it again on its next stay callback.
		splodgeCollidedWith = null;
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		// Leaving any trigger resets the face and hands to normal.
		SetEmotion(dropletEmotions.NORMAL);
		
	}
	
	void OnTriggerStay2D(Collider2D other)
	{
		// Only splodge triggers matter; the object is expected to carry a Splodge component.
		if(other.tag != "SPLODGE") return;
		
	
		Splodge splodge = other.gameObject.GetComponent<Splodge>();
	
		// Stays true unless some ingredient slot that is not NONE still lacks its colour.
		bool filled = true;
		
		if(splodge.mixA != colours.NONE && splodge.hasA == false) 
		{
			filled = false;
		}

		if(splodge.mixB != colours.NONE && splodge.hasB == false) 
		{
			filled = false;
		}

		if(splodge.mixC != colours.NONE && splodge.hasC == false) 
		{
			filled = false;
		}

					
		// A splodge with every ingredient in place gives a neutral face whatever the droplet's
		// colour.
		if(filled == true)
		{
			SetEmotion(dropletEmotions.NORMAL);
		}
		
		else
		{

			// Happy when the droplet's colour is an ingredient still missing; slots are checked in
			// the order A, B, C.
			if(splodge.mixA == colour && splodge.hasA == false)
			{
				SetEmotion(dropletEmotions.HAPPY);
			}
			else if(splodge.mixB == colour && splodge.hasB == false)
			{
				SetEmotion(dropletEmotions.HAPPY);
			}
			else if(splodge.mixC == colour && splodge.hasC == false)
			{
				SetEmotion(dropletEmotions.HAPPY);
			}
			
			else if(splodge.colour == colour)
			{
				SetEmotion(dropletEmotions.NORMAL);
			}
			
			else if(splodge.mixA != colour && splodge.mixB != colour && splodge.mixC != colour)
			{
				SetEmotion(dropletEmotions.SAD);
			}
			

		}
			
	}
	
}
