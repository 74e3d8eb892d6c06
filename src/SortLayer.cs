/*
 * On Start, copies the chosen sorting layer name and order onto this object's Renderer.
 */
using UnityEngine;

public class SortLayer : MonoBehaviour {

    public string SortingLayer;
    public int OrderInLayer;

    void Start() {
        gameObject.GetComponent<Renderer>().sortingLayerName = SortingLayer;
        gameObject.GetComponent<Renderer>().sortingOrder = OrderInLayer;
    }

}
