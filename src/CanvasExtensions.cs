/*
 * Stores this object's Canvas and its RectTransform in statics during Awake; another instance
 * would overwrite them.
 */
using UnityEngine;

public class CanvasExtensions : MonoBehaviour
{

	public static Canvas MainCanvas;
	public static RectTransform CanvasRectTransform;
	// Use this for initialization
	void Awake ()
	{
	    MainCanvas = GetComponent<Canvas>();
        CanvasRectTransform = MainCanvas.transform as RectTransform;
	}
}
