/*
 * Draws its text in its bounding as a GUI label, falling back to the skin's label style when no
 * style was given.
 */
using UnityEngine;

public class GLabel : GComponent
{
	public GLabel(string text, GUIStyle style = null)
	{
		this.text = text;
		this.style = style;
	}

	public string Text{
		get { return text;}
		set{ text = value;}
	}

	protected override void DrawGUI()
	{
		GUI.Label(bounding, text, style == null ? GUI.skin.label : style);
	}

	protected string text;
	protected GUIStyle style;
}
