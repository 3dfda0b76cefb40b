/*
 * Draws a texture in its bounding, but skips it when there is no texture or when its top edge plus
 * the parent's y falls outside 0 to 800.
 */
using UnityEngine;

public class GImage : GComponent
{
	protected Texture image;
	
	public GImage(Texture image){
		this.image = image;
		Image = image;
	}
	
	public Texture Image
	{
		set { image = value; }
	}
	
	protected override void DrawGUI()
	{
		float y = bounding.y;
		float parentY = 0.0f;
		if (parent != null) {
			parentY = parent.GetBounding().y;
		}
		if (image != null && y + parentY >= 0.0f && y + parentY <= 800.0f) {
			GUI.DrawTexture(bounding, image);	
		}
	}
}
