using UnityEngine;

/// <summary>
/// A check box. Setting Value calls the change handler; GRadio narrows that to real changes.
/// </summary>
public class GToggle : GComponent
{
	public delegate void OnValueChanged(GToggle toggle);
	protected OnValueChanged handler;

	protected bool on;
	protected string text;
	protected GUIStyle style;

	public GToggle(string text, GUIStyle style = null)
	{
		this.text = text;
		this.style = style;
		handler = null;
		on = false;
	}

	public virtual bool Value {
		get { return on; }
		set {
			on = value;
			if(handler != null) {
				handler(this);
			}
		}
	}

	public void SetOnValueChanged(OnValueChanged handler)
	{
		this.handler = handler;
	}

	protected override void DrawGUI()
	{
		bool newOn = GUI.Toggle(bounding, on, text, style == null ? GUI.skin.toggle : style);
		if(newOn != on) {
			Value = newOn;
		}
	}
}
