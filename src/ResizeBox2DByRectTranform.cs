using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class ResizeBox2DByRectTranform : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		Resize();
		
	}

	/// <summary>
	/// Fits the collider to the rect. The transform must be a RectTransform.
	/// </summary>
	public void Resize()
	{
	    // ReSharper disable once SuggestVarOrType_SimpleTypes
		var box = GetComponent<BoxCollider2D>();
	    // ReSharper disable once SuggestVarOrType_SimpleTypes
		var rectTransform = transform as RectTransform;
		box.size = new Vector2(rectTransform.rect.width, rectTransform.rect.height);
		// The rect is laid out around the pivot, so this moves the box centre to the rect centre.
		// Pivot (0,0) on a 100x50 rect gives offset (50,25).
		box.offset = new Vector2(
            		(0.5f - rectTransform.pivot.x) * box.size.x,
            		(0.5f - rectTransform.pivot.y) * box.size.y);	
	    
	}
}
