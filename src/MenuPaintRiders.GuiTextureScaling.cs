/*
 * Scales each GUITexture's pixel-inset width and height from an 800x480 reference layout to the
 * current screen size, so a 1600-wide screen doubles widths.
 */
using UnityEngine;

public partial class MenuPaintRiders : MonoBehaviour
{
	public virtual void ScaleGUITextures()
	{
		float baseWidth = 800;
		float ratioWidth = Screen.width / baseWidth;
		float baseHeight = 480;
		float ratioHeight = Screen.height / baseHeight;
		foreach (GUITexture gt in listAllGts)
		{
			// Rect is a struct, so the edited copy must be assigned back to pixelInset to take
			// effect.
			Rect inset = gt.pixelInset;
			inset.width *= ratioWidth;
			gt.pixelInset = inset;
			inset = gt.pixelInset;
			inset.height *= ratioHeight;
			gt.pixelInset = inset;
		}
	}

	public virtual void Main()
	{
	}
}
