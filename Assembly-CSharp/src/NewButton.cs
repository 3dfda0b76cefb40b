/*
 * Draws a GUI button and, when it is clicked while enabled, passes itself to the handler set by
 * SetOnPressed. On each draw it also checks the first touch: if the touch begins inside the button
 * (offset by the parent's position) while the button is enabled, sound effect 3 plays through the
 * main camera's SoundManager. WorldPos maps the button's centre into world space.
 */
using UnityEngine;

public class NewButton : GComponent
{
	public delegate void OnButtonPressed(NewButton button);
	protected OnButtonPressed handler;
	
	protected bool enabled;
	protected string text;
	protected GUIStyle style;
	
	private bool notPlayed;
	
	public NewButton(string text, GUIStyle style = null, GUIStyle activeStyle = null)
	{
		this.text = text;
		handler = null;
		this.style = style;
		// The held-down look: a copy of the style whose pressed state shows activeStyle.
		if (style != null && activeStyle != null) {
			// new GUIStyle(style) makes a copy, so setting active here leaves the caller's style
			// unchanged.
			this.style = new GUIStyle(style);
			this.style.active = activeStyle.normal;
		}
		
		enabled = true;
		notPlayed = true;
	}
	
	// Enabled
	public bool Enabled{
		get { return enabled; }
		set { enabled = value; }
	}
	
	private void autoPlaySFX()
	{
			Rect rect = new Rect(bounding);
			if(parent != null) {
				rect.x += parent.GetBounding().x;
				rect.y += parent.GetBounding().y;
			}
			
			if (Input.touchCount > 0) {
				Touch myTouch = Input.GetTouch (0);
				
				if(myTouch.phase == TouchPhase.Began){
					Vector2 touchPos = myTouch.position;
					// Touch coordinates are scaled into a 480x800 space and y is flipped to the
					// GUI's top-left origin; on a 960x1600 screen, a touch at (480,1200) becomes
					// (240,400).
					touchPos.x = (touchPos.x * 480) / Screen.width;
					touchPos.y = ((Screen.height - touchPos.y) * 800) / Screen.height;
					if(rect.Contains(touchPos) && notPlayed && enabled){
						Camera.main.GetComponent<SoundManager>().playSFX(3);
						notPlayed = true;
					}
				}
			}
			
			if(style != null && style.name == "btnOK" && Input.GetMouseButtonDown(0)) {
				Debug.Log ("a");
				Vector2 touchPos = Input.mousePosition;
				touchPos.x = (touchPos.x * 480) / Screen.width;
				touchPos.y = ((Screen.height - touchPos.y) * 800) / Screen.height;
				Debug.Log ("touch " + touchPos.x + " " + touchPos.y + " pos " + rect.x + " " + rect.y);
			}
	}
	
	
	// Text
	public string Text{
		get { return text; }
		set { text = value; }
	}

	public void SetStyle(GUIStyle style)
	{
		this.style = style;
	}
	
	public void SetOnPressed(OnButtonPressed handler)
	{
		this.handler = handler;
	}
	
	protected override void DrawGUI()
	{
		autoPlaySFX();
		if(GUI.Button(bounding, text, style == null ? GUI.skin.button : style))
		{
			if(enabled) {
				DoAction();
			}
			notPlayed = true;
		}
	}
	
	protected void DoAction()
	{
		// Enabled is checked here as well, so a call from outside DrawGUI also does nothing on a
		// disabled button.
		if(handler != null && enabled) {
			handler(this);
		}
	}

	public Vector3 WorldPos{
		get { 
			// Scales the bounding and the parent's offset by AddingBox.UIScale, takes the centre
			// and flips y for ScreenToWorldPoint, which gives a point on the camera's near plane.
			Vector2 screenScale = AddingBox.UIScale;

			Rect rect = bounding;
			rect.x *= screenScale.x;
			rect.y *= screenScale.y;
			rect.width *= screenScale.x;
			rect.height *= screenScale.y;

			if(parent != null) {
				Rect parentRect = parent.GetBounding();
				rect.x += parentRect.x * screenScale.x;
				rect.y += parentRect.y * screenScale.y;
			}

			rect.x += 0.5f*rect.width;
			rect.y += 0.5f*rect.height;

			Vector3 point = Camera.main.ScreenToWorldPoint(
				new Vector3(rect.x, Screen.height - rect.y, Camera.main.nearClipPlane));

			return point;
		}
	}
}
