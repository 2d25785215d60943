/*
 * Sets the anchors and pivot of UI RectTransforms. Anchors come either straight from four numbers
 * or from a position in the nested enum. The pivot comes from the same enum: its vertical part
 * from the row in the name and its horizontal part from the column. All methods are static and
 * keep no state.
 */
using UnityEngine;

public class MyUtils : MonoBehaviour {

    /// <summary>
    /// Anchor values are fractions of the parent rectangle, with 0 for the left or bottom edge and
    /// 1 for the right or top, so (0, 0, 1, 1) stretches over the whole parent.
    /// </summary>
    public static void SetAnchors(RectTransform rect, float minX, float minY, float maxX, float maxY)
    {
        rect.anchorMin = new Vector2(minX, minY);
        rect.anchorMax = new Vector2(maxX, maxY);
    }

    public static void SetAnchors(RectTransform rect, AnchorPostion anchorPos)
    {
         // All four values start at 0, so a position missing from either switch keeps 0 for that
         // pair.
         float minX=0f, minY=0f, maxX=0f, maxY=0f;
        switch (anchorPos)
        {
            case AnchorPostion.TopCenter:
            case AnchorPostion.Middel:
            case AnchorPostion.BottomCenter:
            minY = 0.5f;
            minX = 0.5f;
                break;
            default: break;
        }
        switch (anchorPos)
        {
            case AnchorPostion.Middel:
            case AnchorPostion.MiddelLeft:
            case AnchorPostion.MiddelRight:
            case AnchorPostion.MiddelCenter:
                maxX = 0.5f;
                maxY = 0.5f;
                break;
            case AnchorPostion.TopCenter:
            case AnchorPostion.TopRight:
            case AnchorPostion.TopLeft:              
                maxX = 1f;
                maxY = 1f;
                break;
            case AnchorPostion.BottomLeft:
            case AnchorPostion.BottomCenter:
            case AnchorPostion.BottomRight:
                maxX = 0f;
                maxY = 0f;
                break;
        }
                
        rect.anchorMin = new Vector2(minX, maxX);
        rect.anchorMax = new Vector2(minY, maxY);

    }

    /// <summary>
    /// The row sets the vertical pivot (top 1, middle 0.5, bottom 0) and the column sets the
    /// horizontal one (left 0, center 0.5, right 1), so TopRight gives (1, 1) and MiddelLeft gives
    /// (0, 0.5).
    /// </summary>
    public static void SetPivot(RectTransform rect, AnchorPostion pivotPoint)
    {
        float pivotVerticalPoint = 0f;
        float pivotHorizontalPoint = 0f;
        switch (pivotPoint)
        {
            case AnchorPostion.Middel:
            case AnchorPostion.MiddelLeft:
            case AnchorPostion.MiddelRight:
            case AnchorPostion.MiddelCenter:
                pivotVerticalPoint = 0.5f;
                break;
            case AnchorPostion.TopCenter:
            case AnchorPostion.TopRight:
            case AnchorPostion.TopLeft:
                pivotVerticalPoint = 1f;
                break;
            case AnchorPostion.BottomLeft:
            case AnchorPostion.BottomCenter:
            case AnchorPostion.BottomRight:
                pivotVerticalPoint = 0f;
                break;
        }
        switch (pivotPoint)
        {
            case AnchorPostion.Middel:
            case AnchorPostion.TopCenter:
            case AnchorPostion.MiddelCenter:
            case AnchorPostion.BottomCenter:
                pivotHorizontalPoint = 0.5f;
                break;
            case AnchorPostion.TopLeft:
            case AnchorPostion.MiddelLeft:
            case AnchorPostion.BottomLeft:
                pivotHorizontalPoint = 0f;
                break;
            case AnchorPostion.TopRight:
            case AnchorPostion.MiddelRight:
            case AnchorPostion.BottomRight:
                pivotHorizontalPoint =  1f;
                break;
        }
        rect.pivot = new Vector2(pivotHorizontalPoint, pivotVerticalPoint);
    }
    /// <summary>
    /// Middel and MiddelCenter give the same pivot, but the enum-based SetAnchors treats them
    /// differently, since only Middel is in its first switch.
    /// </summary>
    public enum AnchorPostion
    {
        TopCenter, TopRight, TopLeft,
        Middel, MiddelLeft, MiddelRight, MiddelCenter,
        BottomLeft, BottomCenter, BottomRight
    }
}
