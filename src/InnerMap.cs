/*
 * Gives minimap code a cached RectTransform for this image and a radius derived from its corners.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
[AddComponentMenu("MiniMap/Inner map")]
public class InnerMap : MonoBehaviour
{
    private RectTransform _innerMapRect;

    public RectTransform InnerMapRect
    {
        get
        {
            if (!_innerMapRect)
            {
                _innerMapRect = GetComponent<RectTransform>();
            }
            return _innerMapRect;
        }
    }

    /*
     * Radius of map = min(width, height) / 2
     */
    public float getMapRadius()
    {
        // Uses the first local corner, the bottom-left. With a centered pivot, a 200 by 100 rect
        // gives (-100, -50), so the radius is 50.
        Vector3[] v = new Vector3[4];
        InnerMapRect.GetLocalCorners(v);

        float mapR;
        if (Mathf.Abs(v[0].x) < Mathf.Abs(v[0].y))
        {
            mapR = Mathf.Abs(v[0].x);
        }
        else
        {
            mapR = Mathf.Abs(v[0].y);
        }
        return mapR;
    }
}
