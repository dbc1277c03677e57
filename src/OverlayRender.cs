/*
 * On Start, puts this object's Renderer on the sorting layer named by LayerToPushTo.
 */
using UnityEngine;

public class OverlayRender : MonoBehaviour
{
    public string LayerToPushTo = "Debug";

	// Use this for initialization
	void Start ()
    {
        GetComponent<Renderer>().sortingLayerName = LayerToPushTo;
	}
}
