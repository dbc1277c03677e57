using UnityEngine;
using UnityEngine.UI;

public class ItemsGrid : MonoBehaviour
{

    [HideInInspector]
    public GridLayoutGroup _thisGroup;

    void Awake()
    {
        _thisGroup = gameObject.GetComponent<GridLayoutGroup>();

        if (_thisGroup == null){
            Debug.Log("404 GridLayoutGroup not found");
        }
    }

    public void HorizonalDistribute()
    {

        RectTransform tranformBoundary = GetComponent<RectTransform>();

        _thisGroup.startCorner = GridLayoutGroup.Corner.UpperLeft;
        _thisGroup.startAxis = GridLayoutGroup.Axis.Horizontal;
        _thisGroup.childAlignment = TextAnchor.UpperLeft;

        //here we only want to distribute the rectangle pieces from left to right
        //we don't care about rows
        Vector2 calculatedSpacing = _thisGroup.spacing;
        // Stretches the gaps so the row exactly fills the width. Example: width 500, 4 cells of 80
        // gives (500 - 320) / 3 = 60. A single column has no gap, so its divisor is kept at 1.
        calculatedSpacing.x = (tranformBoundary.rect.width - _thisGroup.constraintCount * _thisGroup.cellSize.x) / Mathf.Max(_thisGroup.constraintCount - 1, 1);
        _thisGroup.spacing = calculatedSpacing;

        // Padding is cleared because the spacing above already uses the full width.
        _thisGroup.padding.left = 0;
        _thisGroup.padding.right = 0;

        gameObject.SetActive(false);
        gameObject.SetActive(true);

    }

    public void Centering()
    {
        RectTransform tranformBoundary = GetComponent<RectTransform>();
        GridLayoutGroup layoutGroup = GetComponent<GridLayoutGroup>();

        layoutGroup.startCorner = GridLayoutGroup.Corner.UpperLeft;
        layoutGroup.startAxis = GridLayoutGroup.Axis.Horizontal;
        layoutGroup.childAlignment = TextAnchor.UpperLeft;

        float cellTotalWidth = layoutGroup.constraintCount * layoutGroup.cellSize.x + (layoutGroup.constraintCount - 1) * layoutGroup.spacing.x;

        layoutGroup.padding.left = Mathf.CeilToInt((tranformBoundary.rect.width - cellTotalWidth) / 2);
        layoutGroup.padding.right = Mathf.CeilToInt((tranformBoundary.rect.width - cellTotalWidth) / 2);

        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
