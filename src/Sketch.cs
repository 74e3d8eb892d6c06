using UnityEngine;

public class Sketch : MonoBehaviour {

    public bool[] hasSketch;
    public int[] needSketch;
    public SpriteRenderer baseSketch;
	public SpriteRenderer[] sketches;


	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {

    }

    /// <summary>
    /// Indexed by (int)colours. Repeat drops of the same colour change nothing. Enabling the
    /// renderer shows that colour's piece.
    /// </summary>
    public void acceptDroplet(colours _colour) {

        if (hasSketch [(int)_colour] == true) {
            return;
        }

        hasSketch[(int)_colour] = true;
		sketches [(int)_colour].enabled = true;
	}
		

}
