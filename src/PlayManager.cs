/*
 * Runs one level of a paint-mixing game as a state machine that Update advances every frame. Awake
 * builds the colour lookup and sets the first state, and Start calls InitLevel to switch on the
 * splodges and sketch sprites for the level named in DataManager.data. In the mixing phase the
 * player drags droplets from paint pots or finished splodges onto splodges until every active
 * splodge has all its ingredients. In the painting phase splodges are dragged onto the sketch
 * until every sketch piece that has a sprite is filled. Finishing scores stars, unlocks the next
 * level and saves through DataManager; the state checks are separate ifs, so one frame can pass
 * through several states.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class PlayManager : MonoBehaviour {


    /// <summary>
    /// The numeric values do not follow the order in which Update moves through the states.
    /// </summary>
    public enum playManagerState
    {
        NoState = 0,

        Mixing_Waiting = 1,
        Mixing_Dragging = 2,
        Mixing_Dropping = 3,
        Mixing_Dropping_Success = 20,
        Mixing_Dropping_Failure_Waiting = 21,
        Mixing_Checking_For_All_Mixed = 4,

        Transition_Starting_Mixed = 16,
        Transition_Waiting_Mixed = 17,
        Transition_Starting_Mixed_To_Painting = 19,
        Transition_Waiting_Mixed_To_Painting = 18,

        Painting_Waiting = 5,
        Painting_Dragging = 6,
        Painting_Dropping = 7,
        FindingMatches = 15,
        Painting_Checking_For_All_Dropped = 8,

        Transition_Starting_Painting_To_Level_Done = 9,
        Transition_Waiting_Painting_To_Level_Done = 99,

        Working = 10,
        InitBalls = 11,
        WaitingForBallsToFinish = 12,
        CheckForBalls = 13,
        FinishingMove = 14
    }

    /// <summary>
    /// Awake sets this to Transition_Starting_Mixed; from then on Update alone moves it between
    /// states.
    /// </summary>
    public playManagerState state;

    public Droplet droplet;
    /// <summary>
    /// Set when a painting drag begins and read again on the frame the drop is resolved.
    /// </summary>
    GameObject draggedSplodge;

    /// <summary>
    /// Filled once in Awake from the colour fields below; DoSplashParticle looks colours up here,
    /// so a colours value with no entry throws KeyNotFoundException.
    /// </summary>
    public Dictionary<colours, Color> colourToRGB;

    /// <summary>
    /// Indexed by (int)colours in InitLevel and InitLevelColour, so the array order must match the
    /// colours enum order.
    /// </summary>
    public Splodge[] splodges;
    public Sketch sketch;

    // Level Done UI Elements
    public GameObject star1_message;
    public GameObject star2_message;
    public GameObject star3_message;

    public GameObject particlePaintSMALL;
    public GameObject particlePaintMEDIUM;
    public GameObject particlePaintLARGE;

    public GameObject stars;
    public Star star_1;
    public Star star_2;
    public Star star_3;

    public GameObject splodgesParent;
    public GameObject background;
    public GameObject palette;
    public GameObject levelCompleteParticles;

    public GameObject paint;
    public GameObject paintRed;
    public GameObject paintBlue;
    public GameObject paintYellow;

    // Transition
    public GameObject sign;
    public Sprite sign_left;
    public Sprite sign_right;
    public GameObject sign_continue;

    public GameObject guiSuccess;

    /// <summary>
    /// Reset to 0 in InitLevel and raised only by a wrong colour dropped on a splodge that is not
    /// yet fully mixed; with hints off, 0 mistakes gives three stars.
    /// </summary>
    public int mistakes;

    /// <summary>
    /// Same RGB as black, but Awake sets its alpha to 0 so NONE maps to a transparent tint.
    /// </summary>
    public Color none = new Color(0,0,0);
    public Color red = new Color(1,0,0);
    public Color green = new Color(0,1,0);
    public Color blue = new Color(0,0,1);
    public Color yellow = new Color(1,0.92f,0.016f);
    public Color brown = new Color(0.6f,0.3f,0);
    public Color purple = new Color(1,0,1);
    public Color orange = new Color(1,0.5f,0);
    public Color pink = new Color(1,0.5f,0.5f);
    public Color grey = new Color(0.5f,0.5f,0.5f);
    public Color black = new Color(0,0,0);
    public Color white = new Color(1,1,1);

    public Animation sketch_animation;

    //audio
    public AudioSource ButtonClickSoundSource;
    public AudioClip ButtonClickSoundClip;

    /// <summary>
    /// Volume setting 2 or 3 plays at full volume, 1 at half volume, and any other value, 0
    /// included, plays at volume 0.
    /// </summary>
    public void PlayButtonClickSound()
    {

        float sourceVol = 0f;
        switch (DataManager.data.volume)
        {
            case 2:
                sourceVol = 1f;
                break;
            case 3:
                sourceVol = 1f;
                break;
            case 1:
                sourceVol = 0.5f;
                break;
            default:
                sourceVol = 0f;
                break;
        }

        ButtonClickSoundSource.PlayOneShot(ButtonClickSoundClip, sourceVol);
    }

    // Use this for initialization
    void Awake () {

        // Done before the dictionary is built, because Color is a struct and Add stores a copy of
        // the value it has at that moment.
        none.a = 0;

        // Add throws on a duplicate key, so each colour is registered exactly once here.
        colourToRGB = new Dictionary<colours,Color>();
        colourToRGB.Add(colours.NONE, none);
        colourToRGB.Add(colours.RED, red);
        colourToRGB.Add(colours.GREEN, green);
        colourToRGB.Add(colours.BLUE, blue);
        colourToRGB.Add(colours.BLACK, black);
        colourToRGB.Add(colours.BROWN, brown);
        colourToRGB.Add(colours.YELLOW, yellow);
        colourToRGB.Add(colours.ORANGE, orange);
        colourToRGB.Add(colours.GREY, grey);
        colourToRGB.Add(colours.PURPLE, purple);
        colourToRGB.Add(colours.PINK, pink);
        colourToRGB.Add(colours.WHITE, white);

        // The first Update then scales the paint pots in.
        state = playManagerState.Transition_Starting_Mixed;
	}



    void Start()
    {
        // Builds the level named by the stored current level name; Awake has already run, so state
        // and the colour lookup are ready.
        InitLevel(DataManager.data.currentLevelName);
    }

    // Update is called once per frame
    void Update() {

        // Scales all three pots to full size with staggered starts: blue at once, red after 0.2 s
        // and yellow after 0.4 s.
        if (state == playManagerState.Transition_Starting_Mixed)
        {
            LeanTween.scale(paintRed, new Vector3(1, 1, 1), 1).setEase(LeanTweenType.easeSpring).setDelay(0.2f);
            LeanTween.scale(paintBlue, new Vector3(1, 1, 1), 1).setEase(LeanTweenType.easeSpring);
            LeanTween.scale(paintYellow, new Vector3(1, 1, 1), 1).setEase(LeanTweenType.easeSpring).setDelay(0.4f);

            state = playManagerState.Transition_Waiting_Mixed;
        }

        // Moves on in the same frame without waiting for the pot tweens, so input is accepted
        // while the pots are still growing.
        if (state == playManagerState.Transition_Waiting_Mixed)
        {
            state = playManagerState.Mixing_Waiting;
        }

        if (state == playManagerState.Mixing_Waiting) {
            // Returns an object only on the frame a touch begins, so holding a finger still starts
            // no new drag.
            GameObject touched = readUserInput();
            if (touched) {

                switch (touched.tag) {
                    case "PAINT_POT":
                        state = playManagerState.Mixing_Dragging;
                        // A paint pot can always be used as a source of its own colour.
                        droplet.StartDragging(touched.GetComponent<PaintPot>().colour);
                        DoSplashParticle(droplet.transform.localPosition, droplet.transform.rotation, touched.GetComponent<PaintPot>().colour, particlePaintLARGE);
                    break;

                    case "SPLODGE":
                        // A splodge can be a source only once all of its ingredients are in.
                        if (isSplodgeFullyMixed(touched.GetComponent<Splodge>()))
                        {
                            state = playManagerState.Mixing_Dragging;
                            droplet.StartDragging(touched.GetComponent<Splodge>().colour);
                            DoSplashParticle(droplet.transform.localPosition, droplet.transform.rotation, touched.GetComponent<Splodge>().colour, particlePaintMEDIUM);
                        } 
                    break;
                }
            }
        }
            
        if (state == playManagerState.Mixing_Dragging) {
			// The drop is resolved on the frame the first touch ends or is cancelled.
			if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                state = playManagerState.Mixing_Dropping;
            }
        }

        if (state == playManagerState.Mixing_Dropping) {
			// splodgeCollidedWith is read from the droplet as it stands at release; null means the
			// droplet was not over a splodge.
			if (droplet.splodgeCollidedWith != null) { // dropped on a splodge
                Splodge splodgeCollided = droplet.splodgeCollidedWith.gameObject.GetComponent<Splodge>();
                colours colourDroplet = droplet.colour;
                // The Mixed Correctly sound plays only when the droplet brings an ingredient the
                // splodge still lacks; a repeat of an ingredient already added still counts as a
                // good drop below, but without this sound.
                if ((splodgeCollided.mixA == colourDroplet && splodgeCollided.hasA == false) || 
                    (splodgeCollided.mixB == colourDroplet && splodgeCollided.hasB == false) || 
                    (splodgeCollided.mixC == colourDroplet && splodgeCollided.hasC == false) )
                {
                    MasterAudio.FireCustomEvent("Mixed Correctly", new Vector3(0f, 0f, 0f), true);
                }

				// Matching any of the three ingredient slots accepts the droplet, even when that
				// slot is already filled.
				if (splodgeCollided.mixA == colourDroplet || splodgeCollided.mixB == colourDroplet || splodgeCollided.mixC == colourDroplet) { // correct colour
                    MasterAudio.FireCustomEvent("Droplet Successfully Dropped", new Vector3(0f, 0f, 0f), true);
                    droplet.StopDragging(true);
                    splodgeCollided.acceptDroplet(colourDroplet);
					DoSplashParticle(droplet.transform.localPosition, droplet.transform.rotation, splodgeCollided.colour, particlePaintSMALL);
					// The completion check runs further down in this same frame.
					state = playManagerState.Mixing_Checking_For_All_Mixed;
				} else {
					droplet.StopDragging(false);
					state = playManagerState.Mixing_Dropping_Failure_Waiting;
                    MasterAudio.FireCustomEvent("Droplet Unsuccessfully Dropped", new Vector3(0f, 0f, 0f), true);
                    // Do Incorrect Mix Check
                    bool fullyMixed = true;
                    if (splodgeCollided.mixA != colours.NONE && splodgeCollided.hasA == false) fullyMixed = false;
                    if (splodgeCollided.mixB != colours.NONE && splodgeCollided.hasB == false) fullyMixed = false;
                    if (splodgeCollided.mixC != colours.NONE && splodgeCollided.hasC == false) fullyMixed = false;

                    if (fullyMixed == false)
                    {
                        MasterAudio.FireCustomEvent("Mixed Incorrectly", new Vector3(0f, 0f, 0f), true);
                        mistakes++;
                    }
				}
			} else { // dropped somewhere else
				// Releasing the droplet away from any splodge never adds a mistake.
				droplet.StopDragging(false);
				state = playManagerState.Mixing_Dropping_Failure_Waiting;
                MasterAudio.FireCustomEvent("Droplet Unsuccessfully Dropped", new Vector3(0f, 0f, 0f), true);
                // Don't do incorrect mix check for dropping like this
			}
		}

		if (state == playManagerState.Mixing_Dropping_Failure_Waiting)
        {
            // Stays in this state until the droplet's GameObject has become inactive.
            if (droplet.gameObject.activeSelf == false)
            {
                state = playManagerState.Mixing_Waiting;
            }
            // Spawns a fresh small splash on every frame of the wait; each one is destroyed after
            // one second.
            DoSplashParticle(droplet.transform.localPosition, droplet.transform.rotation, droplet.colour, particlePaintSMALL);
        }

		if (state == playManagerState.Mixing_Checking_For_All_Mixed) {
			// Every active splodge must be mixed, helper splodges included, before painting can
			// begin.
			if (areAllSplodgesMixed()) {
                state = playManagerState.Transition_Starting_Mixed_To_Painting;
			} else {
				state = playManagerState.Mixing_Waiting;
			}
		}

        if (state == playManagerState.Transition_Starting_Mixed_To_Painting)
        {
            // Set first, so this setup runs only once.
            state = playManagerState.Transition_Waiting_Mixed_To_Painting;

            MasterAudio.FireCustomEvent("Do Finished Mixing Sound", new Vector3(0f, 0f, 0f), true);

            sketch.gameObject.SetActive(true);
            // The three pots slide out in different directions over 0.2 s.
            LeanTween.moveLocalY(paintRed, 5, 0.2f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocalX(paintBlue, 5, 0.2f).setEase(LeanTweenType.easeOutBack);
            LeanTween.moveLocalY(paintYellow, -5, 0.2f).setEase(LeanTweenType.easeOutBack);

            // Sets the sketch's alpha to 0 almost at once and then fades it in over 0.434 s.
            LeanTween.alpha(sketch.gameObject, 0, 0.001f);
            LeanTween.alpha(sketch.gameObject, 1, 0.434f);

            sign.GetComponent<SpriteRenderer>().sprite = sign_right;
            LeanTween.rotateZ(sign, 150, 1f).setEase(LeanTweenType.easeOutBack);

            // Splodges marked as dependencies are hidden for the painting phase, so they can't be
            // picked up or painted with; their colliderA and colliderB are switched on.
            foreach (Splodge splodge in splodges) {
                if (splodge.isDependancy == true) {
                    splodge.gameObject.SetActive(false);
                    splodge.colliderA.enabled = true;
                    splodge.colliderB.enabled = true;
                }
            }
        }
            
        
        // Only paintRed's tween is checked; the other two pots use the same 0.2 s duration.
        if (state == playManagerState.Transition_Waiting_Mixed_To_Painting && !LeanTween.isTweening(paintRed))
        {
            state = playManagerState.Painting_Waiting;
            paint.gameObject.SetActive(false);
        }

        if (state == playManagerState.Painting_Waiting) {
			GameObject touched = readUserInput();
			// Inactive splodges can't be hit by the raycast, so only splodges still shown can be
			// picked up here.
			if (touched && touched.tag == "SPLODGE") {
                state = playManagerState.Painting_Dragging;

                draggedSplodge = touched.gameObject;
                draggedSplodge.GetComponent<Splodge>().StartDragging(draggedSplodge.GetComponent<Splodge>().colour);

                DoSplashParticle(draggedSplodge.transform.localPosition, draggedSplodge.transform.rotation, draggedSplodge.GetComponent<Splodge>().colour, particlePaintMEDIUM);
			}
		}

        if (state == playManagerState.Painting_Dragging)
        {
			if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                state = playManagerState.Painting_Dropping;
            }
        }

        if (state == playManagerState.Painting_Dropping) {

            // A ray with zero direction works as a point test at the splodge's local position,
            // limited to colliders on the SKETCHES layer.
            RaycastHit2D hit = Physics2D.Raycast(
                draggedSplodge.transform.localPosition,
                Vector2.zero,
                Mathf.Infinity,
                1 << LayerMask.NameToLayer("SKETCHES")
            );

            if (hit) { // dropped on the sketch
                MasterAudio.FireCustomEvent("Splodge Successfully Dropped", new Vector3(0f, 0f, 0f), true);
                colours colour = draggedSplodge.GetComponent<Splodge>().colour;
				draggedSplodge.GetComponent<Splodge>().StopDragging(true);
                // The sketch marks this colour as painted and shows the matching piece; dropping a
                // colour that is already painted changes nothing there.
                sketch.acceptDroplet(colour);
				state = playManagerState.Painting_Checking_For_All_Dropped;
			} else { // didnt drop on the sketch
				state = playManagerState.Painting_Waiting;
				draggedSplodge.GetComponent<Splodge>().StopDragging(false);
                MasterAudio.FireCustomEvent("Splodge Unsuccessfully Dropped", new Vector3(0f, 0f, 0f), true);
            }
        }

        if (state == playManagerState.Painting_Checking_For_All_Dropped)
        {
            // counter walks hasSketch in step with sketches. Pieces with no sprite belong to
            // colours the level doesn't use and are skipped; every piece that has a sprite must be
            // painted. Example: flower gives sprites only to the BLUE and YELLOW pieces, so
            // allDropped stays true once those two are painted.
            int counter = 0;
            bool allDropped = true;
            foreach (SpriteRenderer _sketchPiece in sketch.sketches)
            {
                if (_sketchPiece.sprite == null) {
                    counter ++;
                } else if (sketch.hasSketch[counter] == false) {
                    counter++;
                    allDropped = false;
                } else {
                    counter++;
                }
            }

            if (allDropped) {
                state = playManagerState.Transition_Starting_Painting_To_Level_Done;
            } else {
                state = playManagerState.Painting_Waiting;
            }
        }

        // Runs once, because state is moved to the waiting state at the end of this block.
        if (state == playManagerState.Transition_Starting_Painting_To_Level_Done)
        {
            MasterAudio.FireCustomEvent("Do Finished Painting Sounds", new Vector3(0f, 0f, 0f), true);

            sketch_animation.Play();
            LeanTween.moveLocalX(sketch.gameObject, 1.9f, 0.5f).setEaseOutCubic();

            // Do Mistakes
            int starsEarned = 1;

            if (DataManager.data.hintsOn == false) {
                starsEarned = 2;
                if (mistakes == 0) starsEarned = 3;
            }

            // Keeps the best result: if 3 stars are stored and this run earned 1, the stored 3 is
            // kept and is what gets shown.
            if (DataManager.data.levelStarsEarned[DataManager.data.currentLevelNumber] < starsEarned) {
                DataManager.data.levelStarsEarned[DataManager.data.currentLevelNumber] = starsEarned;
            } else {
                starsEarned = DataManager.data.levelStarsEarned[DataManager.data.currentLevelNumber];
            }


            // The first star is always shown as achieved.
            star_1.SetAchieved(true);
            if (starsEarned >= 2) {
                star_2.SetAchieved(true);
            } else {
                star_2.SetAchieved(false);
            }
            if (starsEarned >= 3) {
                star_3.SetAchieved(true);
            } else {
                star_3.SetAchieved(false);
            }

            // At most one of the three messages is turned on, matching the star count.
            if (starsEarned == 1)
                star1_message.SetActive(true);
            if (starsEarned == 2)
                star2_message.SetActive(true);
            if (starsEarned == 3)
                star3_message.SetActive(true);

            // Hides the play area and shows the success screen.
            splodgesParent.SetActive(false);
            background.SetActive(false);
            palette.SetActive(false);
            guiSuccess.SetActive(true);
            sign.SetActive(false);
            levelCompleteParticles.SetActive(true);

            // Unlocks the next level only for level numbers below 12 and from 13 to 24. Finishing
            // 11 unlocks 12; finishing 12 or any level from 25 on unlocks nothing.
            if (DataManager.data.currentLevelNumber < 12) {
                DataManager.data.levelLockedStatus[DataManager.data.currentLevelNumber + 1] = false;
            }
            if (DataManager.data.currentLevelNumber > 12 && DataManager.data.currentLevelNumber < 25) {
                DataManager.data.levelLockedStatus[DataManager.data.currentLevelNumber + 1] = false;
            }

            // Saves after both the star result and the unlock have been written.
            DataManager.data.SaveGameData();

            state = playManagerState.Transition_Waiting_Painting_To_Level_Done;

        }

        if (state == playManagerState.Transition_Waiting_Painting_To_Level_Done)
        {
            
        }
    }







    /// <summary>
    /// Hidden splodges are skipped; an empty array returns true.
    /// </summary>
    bool areAllSplodgesMixed() {
        foreach (Splodge splodge in splodges) {
            if (splodge.gameObject.activeSelf == false) {
                continue;
            }
            if (splodge.mixA != colours.NONE && splodge.hasA == false) return false;
            if (splodge.mixB != colours.NONE && splodge.hasB == false) return false;
            if (splodge.mixC != colours.NONE && splodge.hasC == false) return false;
        }
        return true;
    }

	/// <summary>
	/// Only the first touch and only its Began phase count. The screen position is turned into a
	/// world point, and a zero-length 2D raycast finds the collider under the finger; every other
	/// case returns null.
	/// </summary>
	GameObject readUserInput() {
        if (Input.touchCount > 0) {
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                Vector3 screen = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                RaycastHit2D hit = Physics2D.Raycast(screen, Vector2.zero);

                if (hit) {
                    return hit.transform.gameObject;
                } else {
				    return null;
			    }
            }
            return null;
		} else {
			return null;
		}
	}

    /// <summary>
    /// A slot with NONE needs nothing, so a splodge whose three slots are all NONE counts as fully
    /// mixed.
    /// </summary>
    bool isSplodgeFullyMixed (Splodge splodge) {
        if (splodge.mixA != colours.NONE && splodge.hasA == false) return false;
        if (splodge.mixB != colours.NONE && splodge.hasB == false) return false;
        if (splodge.mixC != colours.NONE && splodge.hasC == false) return false;
        return true;
    }

	/// <summary>
	/// Spawns a copy of the given particle prefab, tints it with the colour from colourToRGB and
	/// destroys it after one second.
	/// </summary>
	void DoSplashParticle(Vector3 position, Quaternion rotation, colours colour, GameObject particle) {
		GameObject particleSplash = Instantiate(particle, position, rotation);
		particleSplash.GetComponent<ParticlePaintSplash> ().SetColour (colourToRGB[colour]);
		Destroy (particleSplash, 1);
	}

	/// <summary>
	/// Switches on the splodge for this colour and looks for a sprite named level, underscore,
	/// colour in lower case (for example "flower_blue") to use as that colour's sketch piece; with
	/// no match the piece's sprite is left as it was.
	/// </summary>
	void InitLevelColour(colours colour, string level) {

		splodges[(int)colour].gameObject.SetActive(true);

        foreach(Sprite sprite in DataManager.data.allTextures)
        {       
            string spriteName = level + "_" + colour.ToString().ToLower();
            if (sprite.name == spriteName)
            {
                sketch.sketches[(int)colour].sprite = sprite;
                break;
            }
        }
	}

	/// <summary>
	/// Switches on a helper splodge without giving it a sketch piece, so it has to be mixed but
	/// never painted, and it is hidden when painting starts.
	/// </summary>
	void InitLevelColourDependancy(colours colour, string level) {
        splodges[(int)colour].gameObject.SetActive(true);
        splodges[(int)colour].isDependancy = true;
	}

    /// <summary>
    /// Resets the messages and mistakes, hides all splodges and the sketch, and sets the base
    /// sketch from the sprite named level plus "_sketch". The switch then switches on the level's
    /// colours; a level name not listed switches on none.
    /// </summary>
    void InitLevel (string level) {

        star1_message.SetActive(false);
        star2_message.SetActive(false);
        star3_message.SetActive(false);

        mistakes = 0;

        foreach (Splodge _splodge in splodges) {
            _splodge.gameObject.SetActive(false);
        }
        sketch.gameObject.SetActive(false);

        foreach (Sprite sprite in DataManager.data.allTextures) {
            string spriteName = level + "_sketch";
            if (sprite.name == spriteName) {
                sketch.baseSketch.sprite = sprite;
                break;
            }
        }

        // The colours switched on here also decide which sketch pieces have to be painted before
        // the level is done.
        switch (level) {
            case "flower": {
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.YELLOW, level);
                    break;
                }
            case "penguin": {
                    InitLevelColour(colours.ORANGE, level);
                    break;
                }
            case "dinosaur": {
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.ORANGE, level);
                    break;
                }
            case "earth": {
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.GREEN, level);
                    break;
                }
            case "wasp": {
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.BLACK, level);
                    InitLevelColour(colours.YELLOW, level);
                    break;
                }
            case "parrot": {
                    InitLevelColour(colours.RED, level);
                    InitLevelColour(colours.YELLOW, level);
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.BROWN, level);
                    break;
                }
            case "butterfly": {
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.ORANGE, level);
                    InitLevelColour(colours.GREEN, level);
                    InitLevelColour(colours.YELLOW, level);
                    InitLevelColour(colours.PURPLE, level);
                    break;
                }
            case "ironman" : {
                    InitLevelColour(colours.RED, level);
                    InitLevelColour(colours.ORANGE, level);
                    InitLevelColour(colours.WHITE, level);
                    break;
                }
            case "peppa" : {
                    InitLevelColour(colours.PINK, level);
                    InitLevelColour(colours.RED, level);
                    break;
                }
            case "angrybird" : {
                    InitLevelColour(colours.ORANGE, level);
                    InitLevelColour(colours.PINK, level);
                    InitLevelColour(colours.RED, level);
                    break;
                }
            case "piplup": {
                    InitLevelColour(colours.PINK, level);
                    InitLevelColour(colours.BLUE, level);
                    break;
                }
            case "princess": {
                    InitLevelColour(colours.PINK, level);
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.YELLOW, level);
                    InitLevelColour(colours.ORANGE, level);
                    break;
                }
            case "bart": {
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.GREY, level);
                    InitLevelColour(colours.RED, level);
                    InitLevelColour(colours.YELLOW, level);
                    InitLevelColour(colours.GREEN, level);
                    break;
                }
            case "witch": {
                    InitLevelColour(colours.BLACK, level);
                    InitLevelColour(colours.BROWN, level);
                    InitLevelColour(colours.GREEN, level);
                    InitLevelColour(colours.YELLOW, level);
                    InitLevelColour(colours.GREY, level);
                    break;
                }
            case "christmastree": {
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.BROWN, level);
                    InitLevelColour(colours.GREEN, level);
                    InitLevelColour(colours.YELLOW, level);
                    InitLevelColour(colours.ORANGE, level);
                    InitLevelColour(colours.RED, level);
                    InitLevelColour(colours.PURPLE, level);
                    break;
                }
            case "bacteria": {
                    InitLevelColour(colours.GREEN, level);
                    InitLevelColour(colours.RED, level);
                    break;
                }
            case "fish": {
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.BROWN, level);
                    break;
                }
            case "guineapig": {
                    InitLevelColour(colours.PINK, level);
                    InitLevelColour(colours.GREY, level);
                    InitLevelColour(colours.BROWN, level);
                    break;
                }
            case "hellokitty": {
                    InitLevelColour(colours.PINK, level);
                    InitLevelColour(colours.ORANGE, level);
                    InitLevelColour(colours.RED, level);
                    break;
                }
            case "medal": {
                    InitLevelColour(colours.GREY, level);
                    InitLevelColour(colours.YELLOW, level);
                    InitLevelColour(colours.RED, level);
                    break;
                }
            case "mickey": {
                    InitLevelColour(colours.ORANGE, level);
                    InitLevelColour(colours.PINK, level);
                    InitLevelColour(colours.RED, level);
                    break;
                }
            case "owl": {
                    InitLevelColour(colours.ORANGE, level);
                    InitLevelColour(colours.BROWN, level);
                    break;
                }
            case "ring": {
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.YELLOW, level);
                    break;
                }
            case "santa": {
                    InitLevelColour(colours.PINK, level);
                    InitLevelColour(colours.RED, level);
                    break;
                }
            case "scooby": {
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.BROWN, level);
                    InitLevelColour(colours.PINK, level);
                    InitLevelColour(colours.YELLOW, level);
                    break;
                }
            case "superman": {
                    InitLevelColour(colours.BLUE, level);
                    InitLevelColour(colours.RED, level);
                    InitLevelColour(colours.PINK, level);
                    InitLevelColour(colours.YELLOW, level);
                    break;
                }
        }


        // Dependancies
        if (splodges[(int)colours.BROWN].gameObject.activeSelf && !splodges[(int)colours.GREEN].gameObject.activeSelf) {
            // Helpers are added only after the level colours are known: brown pulls in green, pink
            // and grey pull in white, and grey pulls in black. A colour that is already one of the
            // level's own colours is not marked as a dependency, and white is added only once
            // because the grey check then sees it active.
            InitLevelColourDependancy(colours.GREEN, level);
		}

        if (splodges[(int)colours.PINK].gameObject.activeSelf && !splodges[(int)colours.WHITE].gameObject.activeSelf) {
			InitLevelColourDependancy (colours.WHITE, level);
		}

        if (splodges[(int)colours.GREY].gameObject.activeSelf && !splodges[(int)colours.WHITE].gameObject.activeSelf) {
			InitLevelColourDependancy (colours.WHITE, level);
		}

        if (splodges[(int)colours.GREY].gameObject.activeSelf && !splodges[(int)colours.BLACK].gameObject.activeSelf) {
			InitLevelColourDependancy (colours.BLACK, level);
		}
	}



    /// <summary>
    /// Loads the scene named Play; scene objects loaded this way run Awake and Start again,
    /// rebuilding the level from the stored current level name.
    /// </summary>
    public void RetryLevel()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Play");
    }
}
