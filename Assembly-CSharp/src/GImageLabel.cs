/*
 * Draws a texture at its own pixel size at the group's top-left and the text to its right, in a
 * rect that can be shifted by an offset.
 */
using UnityEngine;

public class GImageLabel : GLabel
{
	protected Texture image;
	protected Rect imageRect;
	protected Rect textRect;
	protected float offsetX, offsetY;


	public GImageLabel(Texture image, string text = "", GUIStyle style = null) 
		: base(text, style)
	{
		this.image = image; 
		offsetX = 0.0f;
		offsetY = 0.0f;
		Image = image;
	}

	public override void SetBounding(Rect b)
	{
		// The text rect is built from the bounding size, so it has to be rebuilt whenever the
		// bounding changes.
		base.SetBounding(b);
		Image = image;
	}

	public Texture Image {
		set { 
			image = value;
			if(value != null) {
				imageRect = new Rect(0, 0, image.width, image.height);
			}else{
				imageRect = new Rect(0, 0, 0, 0);
			}
			// Example: a 200x40 bounding, a 32x32 image and an offset of (4,2) give a text rect of
			// (36,2,168,40); the offset is not subtracted from the width.
			textRect = new Rect(imageRect.width + offsetX, offsetY, bounding.width - imageRect.width, bounding.height);
		}
	}

	public void SetTextOffset(float x, float y)
	{
		offsetX = x;
		offsetY = y;
		textRect = new Rect(imageRect.width + offsetX, offsetY, bounding.width - imageRect.width, bounding.height);
	}
	
	protected override void DrawGUI()
	{
		GUI.BeginGroup(bounding);
		
		if(image != null) {
			GUI.DrawTexture(imageRect, image);
		}

		if(string.IsNullOrEmpty(text) == false) {
			GUI.Label(textRect, text, style == null ? GUI.skin.label : style);
		}
		
		GUI.EndGroup();
	}
}
