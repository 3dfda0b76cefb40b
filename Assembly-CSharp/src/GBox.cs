/*
 * Draws a skinned box showing its text, then draws its children inside a GUI group so their
 * positions are relative to the box.
 */
using UnityEngine;

public class GBox : GContainer
{
	protected GUIStyle style;
	protected string text;

	public GBox(string text = "", GUIStyle style = null) {
		this.text = text;
		this.style = style;
	}

	public string Text {
		get { return text; }
		set { text = value; }
	}

	protected override void DrawGUI()
	{
		GUI.Box(bounding, text, style == null ? GUI.skin.box : style);
		GUI.BeginGroup(bounding);
		foreach(GComponent com in components) {
			com.Draw();
		}
		GUI.EndGroup();
	}
}
