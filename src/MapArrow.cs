/*
 * Rotates a minimap arrow image by setting its world rotation, through a RectTransform that is
 * cached on first use and logs an error when absent.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour {

	private RectTransform _arrowRect;
	
	public RectTransform ArrowRect
	{
		get
		{
			if(!_arrowRect)
			{
				_arrowRect = GetComponent<RectTransform>();
				if(!_arrowRect)
				{
					Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
				}				
			}
			return _arrowRect;
		}
	}
	
	public void rotate(Quaternion quat)
	{
		ArrowRect.rotation = quat;
	}
}
