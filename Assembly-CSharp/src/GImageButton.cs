/*
 * A NewButton that exposes the normal-state background texture of its own style or the skin's.
 */
using UnityEngine;

public class GImageButton : NewButton
{
	public GImageButton(string text, GUIStyle style = null)
		: base(text, style)
	{
	}

	public Texture GetTexture()
	{
		GUIStyle t = (style == null) ? GUI.skin.button : style;
		return t.normal.background;
	}
}
