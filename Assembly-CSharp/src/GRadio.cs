/*
 * A toggle that clicks can only switch on; the Value setter fires the handler only when the state
 * actually changes.
 */
using UnityEngine;

public class GRadio : GToggle
{

	public GRadio(string text, GUIStyle style = null) : base(text, style)
	{
	}

	public override bool Value {
		get { return on; }
		set {
			bool oldValue = on;
			on = value;

			if(on != oldValue && handler != null) {
				handler(this);
			}
		}
	}

	protected override void DrawGUI()
	{
		bool newOn = GUI.Toggle(bounding, on, text, style == null ? GUI.skin.toggle : style);

		if(newOn == true && on == false) {
			Value = true;
		}
	}
}
