/*
 * A paint blob that follows the first touch while dragging, rescales itself each frame from its
 * vertical position, and tracks which of up to three required ingredient colours it has received.
 * When a droplet enters its trigger it shows an outline, and also a hint if hints are on and the
 * droplet carries a still-missing ingredient. acceptDroplet marks ingredients as held, and
 * UpdateGraphic mixes the held ones through Add3Colours into the inner tint each frame.
 * StopDragging either tweens the blob back to the spot recorded in Start or hides it.
 */
using UnityEngine;

public class Splodge : MonoBehaviour
{
    public PlayManager playManager;

    /// <summary>
    /// Base tint, applied once in Start to the body, outline and mixed sprites.
    /// </summary>
    public colours colour;

    public splodgeStates state;

    /// <summary>
    /// Required ingredients; a slot set to NONE is unused and counts as already satisfied.
    /// </summary>
    public colours mixA;
    public colours mixB;
    public colours mixC;

    /// <summary>
    /// Set only by acceptDroplet when a matching droplet arrives.
    /// </summary>
    public bool hasA;
    public bool hasB;
    public bool hasC;

    private SpriteRenderer spriteRenderer;
    public SpriteRenderer inside;
    public SpriteRenderer hint;
    public SpriteRenderer outline;
    public SpriteRenderer mixed;

    public CircleCollider2D colliderA;
    public CircleCollider2D colliderB;

    /// <summary>
    /// Both feed the scale formula 1 - y / Y - All, so higher blobs shrink.
    /// </summary>
    public float Y;
    public float All;

    /// <summary>
    /// Local position captured in Start; a failed drag tweens back here.
    /// </summary>
    Vector3 startDrag;

    public bool isDependancy;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.color = playManager.colourToRGB[colour];

        outline.color = playManager.colourToRGB[colour];
        mixed.color = playManager.colourToRGB[colour];

        // Example: with Y = 10, All = 0.2 and local y = 3, scale = 1 - 0.3 - 0.2 = 0.5 on every
        // axis.
        float scale = 1 - (transform.localPosition.y / Y) - All;
        transform.localScale = new Vector3(scale, scale, scale);

        startDrag = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // Hides the outline once no finger is down, so it does not stay lit after release.
        if (Input.touchCount == 0)
            outline.enabled = false;

        UpdateGraphic();

        float scale = 1 - (transform.localPosition.y / Y) - All;
        transform.localScale = new Vector3(scale, scale, scale);

        if (state == splodgeStates.DRAGGING)
        {
            // Converts the first touch to world space and applies it as the local position;
            // assigning a Vector2 sets z to 0.
            Vector2 touchPosition = Input.GetTouch(0).position;
            float x = Camera.main.ScreenToWorldPoint(touchPosition).x;
            float y = Camera.main.ScreenToWorldPoint(touchPosition).y;
            transform.localPosition = new Vector2(x, y);

        }
    }

    void UpdateGraphic()
    {
        // Unheld slots stay NONE, so only received ingredients take part in the mix, and NONE is
        // what gets looked up in colourToRGB when none are held.
        colours col = colours.NONE;
        colours colA = colours.NONE;
        colours colB = colours.NONE;
        colours colC = colours.NONE;

        if (hasA)
            colA = mixA;

        if (hasB)
            colB = mixB;

        if (hasC)
            colC = mixC;

        col = Add3Colours(colA, colB, colC);

        inside.color = playManager.colourToRGB[col];

        // Fully mixed when every slot is unused or held; a blob whose three slots are all NONE
        // counts as fully mixed at once.
        bool fullyMixed = true;
        if (mixA != colours.NONE && !hasA) fullyMixed = false;
        if (mixB != colours.NONE && !hasB) fullyMixed = false;
        if (mixC != colours.NONE && !hasC) fullyMixed = false;

        if (fullyMixed)
            mixed.enabled = true;
        else
            mixed.enabled = false;
    }

    /// <summary>
    /// A colour listed in more than one slot sets every matching flag in a single call.
    /// </summary>
    public void acceptDroplet(colours _colour)
    {
        outline.enabled = false;
        if (mixA == _colour)
            hasA = true;
        if (mixB == _colour)
            hasB = true;
        if (mixC == _colour)
            hasC = true;

        hint.enabled = false;
    }

    /// <summary>
    /// Snaps to the touch right away so the blob does not lag a frame before Update starts
    /// following it.
    /// </summary>
    public void StartDragging(colours _colour)
    {
        state = splodgeStates.DRAGGING;
        Vector2 touchPosition = Input.GetTouch(0).position;
        float x = Camera.main.ScreenToWorldPoint(touchPosition).x;
        float y = Camera.main.ScreenToWorldPoint(touchPosition).y;
        transform.localPosition = new Vector2(x, y);
    }

    /// <summary>
    /// false sets RETURNING and runs a 0.1 second LeanTween back to startDrag; true sets WAITING
    /// and deactivates the object.
    /// </summary>
    public void StopDragging(bool successFailure)
    {
        if (successFailure == false)
        {
            state = splodgeStates.RETURNING;
            LeanTween.moveLocal(this.gameObject, startDrag, 0.1f);
        }
        else if (successFailure == true)
        {
            state = splodgeStates.WAITING;
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Expects the entering collider to carry a Droplet; the outline shows even when hints are off.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        outline.enabled = true;

        if (DataManager.data.hintsOn == false) return;

        if (other.gameObject.GetComponent<Droplet>().colour == mixA && !hasA)
            hint.enabled = true;

        if (other.gameObject.GetComponent<Droplet>().colour == mixB && !hasB)
            hint.enabled = true;

        if (other.gameObject.GetComponent<Droplet>().colour == mixC && !hasC)
            hint.enabled = true;
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        outline.enabled = false;
        hint.enabled = false;
    }

    /// <summary>
    /// Checks in a fixed order: fewer than two non-NONE inputs, then any ordering of red, blue and
    /// yellow, then black with white, then red pairs, then yellow with blue. Example: RED, NONE,
    /// BLUE passes none of the earlier cases, finds red, no yellow, then blue, and returns PURPLE.
    /// RED, RED, NONE matches nothing and returns NONE.
    /// </summary>
    public colours Add3Colours(colours colA, colours colB, colours colC)
    {
        if (colA == colours.NONE && colB == colours.NONE && colC == colours.NONE)
        {
            return colours.NONE;
        }

        if (colA == colours.NONE && colB == colours.NONE && colC != colours.NONE)
        {
            return colC;
        }

        if (colA == colours.NONE && colB != colours.NONE && colC == colours.NONE)
        {
            return colB;
        }

        if (colA != colours.NONE && colB == colours.NONE && colC == colours.NONE)
        {
            return colA;
        }

        // (red, blue, yellow) = white colour add
        if (colA == colours.RED && colB == colours.BLUE && colC == colours.YELLOW)
        {
            return colours.WHITE;
        }

        if (colA == colours.RED && colB == colours.YELLOW && colC == colours.BLUE)
        {
            return colours.WHITE;
        }

        if (colA == colours.BLUE && colB == colours.RED && colC == colours.YELLOW)
        {
            return colours.WHITE;
        }

        if (colA == colours.BLUE && colB == colours.YELLOW && colC == colours.RED)
        {
            return colours.WHITE;
        }

        if (colA == colours.YELLOW && colB == colours.RED && colC == colours.BLUE)
        {
            return colours.WHITE;
        }

        if (colA == colours.YELLOW && colB == colours.BLUE && colC == colours.RED)
        {
            return colours.WHITE;
        }

        // (grey, white, black) = grey colour add
        if (colA == colours.BLACK || colB == colours.BLACK || colC == colours.BLACK)
        {
            if (colA == colours.WHITE || colB == colours.WHITE || colC == colours.WHITE)
            {
                return colours.GREY;
            }
        }

        // (orange, purple, brown, pink) colour add
        if (colA == colours.RED || colB == colours.RED || colC == colours.RED)
        {
            if (colA == colours.YELLOW || colB == colours.YELLOW || colC == colours.YELLOW)
                return colours.ORANGE;

            if (colA == colours.BLUE || colB == colours.BLUE || colC == colours.BLUE)
                return colours.PURPLE;

            if (colA == colours.GREEN || colB == colours.GREEN || colC == colours.GREEN)
                return colours.BROWN;

            if (colA == colours.WHITE || colB == colours.WHITE || colC == colours.WHITE)
                return colours.PINK;
        }

        // (green) colour add
        if (colA == colours.YELLOW || colB == colours.YELLOW || colC == colours.YELLOW)
        {
            if (colA == colours.BLUE || colB == colours.BLUE || colC == colours.BLUE)
                return colours.GREEN;
        }

        return colours.NONE;
    }
}

public enum colours
{
    RED,
    BLUE,
    YELLOW,
    GREEN,
    ORANGE,
    PURPLE,
    BROWN,
    PINK,
    GREY,
    WHITE,
    BLACK,
    COLOURS_END,
    NONE
}

public enum splodgeStates
{
    NO_STATE,
    WAITING,
    DRAGGING,
    RETURNING
}
