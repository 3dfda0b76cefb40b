/*
 * Holds child components and draws them in Add order inside a GUI group, so each child's bounding
 * is offset by and clipped to the container's.
 */
using System.Collections.Generic;
using UnityEngine;

public class GContainer : GComponent
{
	public GContainer() {
		components = new List<GComponent>();
	}

	public virtual void Add(GComponent c) {
		components.Add(c);
		c.Parent = this;
	}

	protected override void DrawGUI()
	{
		GUI.BeginGroup(bounding);
		foreach(GComponent com in components) {
			com.Draw();
		}
		GUI.EndGroup();
	}

	protected List<GComponent> components;
}
