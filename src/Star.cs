/*
 * Switches a star between its achieved and not-achieved sprite; achieved also activates the stars
 * object and enables the Animation component, while not-achieved turns both off.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
    public Sprite achieved;
    public Sprite not_achieved;
    public GameObject stars;

    public void SetAchieved(bool hasAchieved)
    {
        if (hasAchieved == true)
        {
            GetComponent<SpriteRenderer>().sprite = achieved;
            stars.SetActive(true);
            GetComponent<Animation>().enabled = true;
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = not_achieved;
            stars.SetActive(false);
            GetComponent<Animation>().enabled = false;
        }
    }
}
