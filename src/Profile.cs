/*
 * Holds one player's id, name, level locks, stars, hints setting and volume.
 */
using UnityEngine;

public class Profile : MonoBehaviour {
	
	public string userId;
	public string username;
    public bool[] locked;
    public int[] stars;
    public bool hints;
    public int volume;
}
