/*
 * Sizes the GridLayoutGroup cells to a page rect and shifts the grid so the first page is centered
 * on the parent's origin, optionally at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PagesGrid : MonoBehaviour
{

	public bool ScaleOnStart  = false ;
	public bool CenteringOnStart  = false ;

	public RectTransform PageSizeRT ;

	[HideInInspector]
	public GridLayoutGroup _thisGroup;
	
	/// <summary>
	/// Scale and Centering both use this cached group, so the group must exist before either runs.
	/// </summary>
	void Awake ()
	{
		_thisGroup = gameObject.GetComponent<GridLayoutGroup>();
		
		if (_thisGroup == null) {
			Debug.Log ("404 GridLayoutGroup not found");
		}
	}

	void Start ()
	{
		if (ScaleOnStart)
		{
			if (PageSizeRT != null){
				Scale ();
				Centering ();
			}
			else
			{
				print("Please set PageSizeRT");
			}
		}	
		if (CenteringOnStart) 
		{
			Centering ();
		}
	}

	public void Scale ()
	{
		if (PageSizeRT != null){
			var newSize = new Vector2 (PageSizeRT.rect.width, PageSizeRT.rect.height);
			_thisGroup.cellSize = newSize;
		}
	}

	public void Centering()
	{
		//get layout size
		RectTransform layoutRT = gameObject.GetComponent<RectTransform> ();

		
		layoutRT.pivot = new Vector2 (0f, 0.5f);
		
		// For example, a page width of 600 and a left padding of 20 give x = -320. The first page
		// then spans -300..300 and is centered at 0.
		layoutRT.localPosition = new Vector3 (- _thisGroup.cellSize.x / 2 - _thisGroup.padding.left, layoutRT.localPosition.y);
	}
}
