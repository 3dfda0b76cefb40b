/*
 * Base of the GUI components: Draw does nothing while Visible is false and otherwise calls the
 * subclass's DrawGUI, and bounding is in the parent group's coordinates.
 */
using UnityEngine;

public abstract class GComponent
{
	public GComponent() {
		Visible = true;
	}

	public bool Visible { get; set; }
	
	public GContainer Parent {
		set{ parent = value; }
	}

	public void Draw()
	{
		if (!Visible)
			return;

		DrawGUI();
	}

	protected abstract void DrawGUI();

	public Rect GetBounding()
	{
		return bounding;
	}

	public virtual void SetBounding(Rect b)
	{
		bounding = b;
	}

	protected Rect bounding;
	protected GContainer parent;
}
