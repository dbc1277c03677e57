/*
 * Adjusts the GridLayoutGroup on this object. It can size cells to a reference rect, stretch
 * spacing across the children, shift the rect so the first cell is centered on the parent's
 * origin, or pad the columns so they are centered. Start runs Scale then Centering, or Centering
 * alone, depending on two flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class LayoutGroupHelper : MonoBehaviour 
{
	public bool ScaleOnStart = false;
	public bool CenteringOnStart = false;

	public RectTransform ScaleTransform;
	// Use this for initialization
	void Start ()
	{
		if (ScaleOnStart && ScaleTransform != null) 
		{
			Scale ();
			Centering ();
		}	
		if (CenteringOnStart) 
		{
			Centering ();
		}
	}

	/// <summary>
	/// Copies ScaleTransform's width and height into cellSize, so ScaleTransform and the grid must
	/// both be present.
	/// </summary>
	public void Scale ()
	{
		GridLayoutGroup layoutGroup = gameObject.GetComponent<GridLayoutGroup>();

		var newSize = new Vector2 (ScaleTransform.rect.width, ScaleTransform.rect.height);

		layoutGroup.cellSize = newSize;
	}

	public void FitSpacing()
	{
		//get layout group
		GridLayoutGroup layoutGroup = gameObject.GetComponent<GridLayoutGroup>();
		
		if (layoutGroup == null) {
			Debug.Log ("404 Grid Layout Group not found");
			return;
		}
		
		//get layout size
		RectTransform layoutRT = gameObject.GetComponent<RectTransform> ();

		// This stretches the gaps so the children fill the width. For example, a width of 500 with
		// 4 children of 80 gives (500 - 320) / 3 = 60. With one child or none the spacing is 0.
		// Vertical spacing is reset to 0.
		float layoutWidth = layoutRT.rect.width;

		//get number child
		int numberChild = layoutGroup.transform.childCount;

		//sum of preferred rect width
		float sumOfPreferredRectWidth = layoutGroup.cellSize.x * numberChild;

		//total width space in the middle
		float totalWidthSpace = numberChild > 1 ? (layoutWidth - sumOfPreferredRectWidth) / (numberChild - 1) : 0;

		//set spacing in layout group
		layoutGroup.spacing = new Vector2 () { x = totalWidthSpace, y = 0f };

		//set pivot
		layoutRT.pivot = new Vector2 (0.5f, 0.5f);
	}

	public void Centering()
	{
		//get layout group
		GridLayoutGroup layoutGroup = gameObject.GetComponent<GridLayoutGroup>();
		
		if (layoutGroup == null) {
			Debug.Log ("404 Grid Layout Group not found");
			return;
		}
		
		//get layout size
		RectTransform layoutRT = gameObject.GetComponent<RectTransform> ();

		layoutRT.pivot = new Vector2 (0f, 0.5f);

		// With the pivot on the left edge, this puts the left edge at -(cell width / 2 + left
		// padding). For example, cell 200 and padding 10 give -110, so the first cell spans
		// -100..100 and its center sits at x 0.
		layoutRT.localPosition = new Vector3 (- layoutGroup.cellSize.x / 2 - layoutGroup.padding.left, layoutRT.localPosition.y);
	}

	public void ArrangePageGrid()
	{
		RectTransform tranformBoundary = GetComponent<RectTransform>();
		GridLayoutGroup layoutGroup = GetComponent<GridLayoutGroup>();
		
		layoutGroup.startCorner = GridLayoutGroup.Corner.UpperLeft;
		layoutGroup.startAxis = GridLayoutGroup.Axis.Horizontal;
		layoutGroup.childAlignment = TextAnchor.UpperLeft;
		
		// For example, 3 columns of 200 with spacing 50 make 700. In a 1000-wide rect each side
		// then gets ceil(300 / 2) = 150.
		float cellTotalWidth = layoutGroup.constraintCount * layoutGroup.cellSize.x + (layoutGroup.constraintCount - 1) * layoutGroup.spacing.x;
		
		layoutGroup.padding.left = Mathf.CeilToInt ((tranformBoundary.rect.width - cellTotalWidth) / 2);
		layoutGroup.padding.right = Mathf.CeilToInt ((tranformBoundary.rect.width - cellTotalWidth) / 2);
		
		// Turning the object off and on runs the group's disable and enable hooks, so it lays out
		// again with the new padding.
		gameObject.SetActive (false);
		gameObject.SetActive (true);
	}
}
