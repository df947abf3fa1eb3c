// Stand-in for the tween plug-in's LTRect (not the plug-in itself): a rect that the scripts read
// through rect; nothing here animates it.
using UnityEngine;

public class LTRect
{
	public Rect rect;

	public LTRect(float x, float y, float width, float height)
	{
		rect = new Rect(x, y, width, height);
	}
}
