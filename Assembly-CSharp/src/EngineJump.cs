/*
 * Animates a pop-up text sprite chosen by setTextType through stateAct. reset sets zero scale and
 * state -1, setReady(0) starts growth, state 1 holds, and state 2 shrinks or fades the sprite to
 * -1 or 3. Type 2 also has its scale driven by elapsed real time in Update. In menu mode, states 1
 * and 5 ease y toward posToGo.
 */
using UnityEngine;

public class EngineJump : MonoBehaviour {

	private int stateAct;
	
	private int ct;
	
	private int type;

	private bool isMenu;
	private float posToGo;
	
	private float beginSec;
	private float seconds;
	
	// Use this for initialization
	void Start () {
		reset();
		beginSec = 0;
	}
	
	public void reset()
	{
		Vector3 scales = gameObject.GetComponent<Transform>().localScale;
		scales.x = 0;
		scales.y = 0;
		gameObject.GetComponent<Transform>().localScale = scales;
		
		stateAct = -1;
		
		ct = 0;
		
		Color colors = gameObject.GetComponent<SpriteRenderer>().color;
		colors.a = 1;
		gameObject.GetComponent<SpriteRenderer>().color = colors;
	}
	
	public void setReady(int state)
	{
		stateAct = state;

		if (state == 0)
		{
			// Only state 0 records the start time that type 2 growth is measured from.
			beginSec = Time.realtimeSinceStartup;
		}
	}
	
	public int getState()
	{
		return stateAct;
	}
	
	public void setTextType(int type, bool isMenu = false, float posToGo = 0)
	{
		this.isMenu = isMenu;
		this.type = type;
		this.posToGo = posToGo;

		if (type == 0)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("TextMenu/jump 1");
		}
		else if (type == 1)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("TextMenu/jump 2");
		}
		else{	
			gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("TextMenu/bam resize");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (type == 2)
		{
			if (stateAct == 0)
			{
				Vector3 getScale = gameObject.GetComponent<Transform>().localScale;
				if (getScale.x <= 0.59f)
				{
					seconds = Time.realtimeSinceStartup - beginSec;
					if (seconds > 0.3f)
					{
						seconds = 0.3f;
					}

					// Scale = 0.6 × seconds × 10/3, so 0.15 s gives 0.3. The 0.3 s cap gives 0.6,
					// which enters state 1 and restarts the clock.
					getScale.x = 0.6f * (seconds * 10f/3f);
					getScale.y = 0.6f * (seconds * 10f/3f);
					gameObject.GetComponent<Transform>().localScale = getScale;
					if (getScale.x >= 0.59f &&  getScale.x <= 0.61f)
					{
						stateAct = 1;

						beginSec = Time.realtimeSinceStartup;
					}
				}
			}
			else if (stateAct == 2)
			{
				Vector3 getPos = gameObject.GetComponent<Transform>().position;
				getPos.y = getPos.y - 0.1f;
				gameObject.GetComponent<Transform>().position = getPos;
				
				Color color = gameObject.GetComponent<SpriteRenderer>().color;
				// Slides down 0.1 and loses 0.1 alpha per frame, so an opaque sprite reaches state
				// 3 after about ten frames.
				color.a = color.a - 0.1f;
				gameObject.GetComponent<SpriteRenderer>().color = color;
				
				if (color.a <= 0)
				{
					stateAct = 3;
				}
			}
		}

		if (isMenu)
		{
			Vector3 getPos = GetComponent<Transform>().position;

			if (type == 2 && stateAct == 1)
			{
				Vector3 getScale = gameObject.GetComponent<Transform>().localScale;
				if (getScale.x < 0.8f)
				{
					seconds = Time.realtimeSinceStartup - beginSec;
					if (seconds > 0.1f)
					{
						seconds = 0.1f;
					}

					// Scale = 0.6 + 2 × seconds with seconds capped at 0.1, so it reaches 0.8
					// after 0.1 s. In this state y moves halfway to posToGo each frame.
					getScale.x = 0.6f + (seconds * 10f * 0.2f);
					getScale.y = 0.6f + (seconds * 10f * 0.2f);
					gameObject.GetComponent<Transform>().localScale = getScale;
				}
				
				getPos.y = Mathf.Lerp(getPos.y, posToGo, 0.5f);
			}
			else if (stateAct == 5)
			{
                Vector3 getScale = gameObject.GetComponent<Transform>().localScale;
                // Grows 0.12 per frame and clamps at 1. From 0 this takes nine frames, since 0.96
                // + 0.12 = 1.08 is clamped to 1.
                if (getScale.x <= 1f)
                {
                    getScale.x += 0.12f;
                    getScale.y += 0.12f;
                    if (getScale.x >= 1f)
                    {
                        getScale.x = 1f;
                        getScale.y = 1f;
                    }

                    gameObject.GetComponent<Transform>().localScale = getScale;
                }
                
                if (type == 1)
                {
                    getPos.y = Mathf.Lerp(getPos.y, posToGo, 0.125f);
                }
                else
                {
                    getPos.y = Mathf.Lerp(getPos.y, posToGo, 0.125f);
                }
			}
			
			GetComponent<Transform>().position = getPos;
		}
	}
	
	/// <summary>
	/// Jumps straight to the held size (0.8 for type 2, otherwise 1), full alpha and state 1,
	/// skipping the grow animation.
	/// </summary>
	public void setFinish()
	{
		Vector3 getScale = gameObject.GetComponent<Transform>().localScale;
		if (type == 2)
		{
			getScale.x = 0.8f;
			getScale.y = 0.8f;
		}
		else{
			getScale.x = 1f;
			getScale.y = 1f;
		}
		gameObject.GetComponent<Transform>().localScale = getScale;
		
		stateAct = 1;

		ct = 0;
		
		Color colors = gameObject.GetComponent<SpriteRenderer>().color;
		colors.a = 1;
		gameObject.GetComponent<SpriteRenderer>().color = colors;
	}
	
	void FixedUpdate()
	{
		Vector3 getScale = gameObject.GetComponent<Transform>().localScale;
		
		switch (stateAct)
		{
		case -2:
			//show dulu
			ct++;
			// Holds for 8 physics steps before shrinking in state 2.
			if (ct == 8)
			{
				stateAct = 2;
			}
			break;
		case 0:
			if (type == 0)
			{
				// From zero scale, type 0 reaches the 0.79–0.81 window after 10 steps of 0.08.
				// Other types reach 0.59–0.61 after 10 steps of 0.06.
				getScale.x += 0.08f;
				getScale.y += 0.08f;
				gameObject.GetComponent<Transform>().localScale = getScale;
				if (getScale.x >= 0.79f &&  getScale.x <= 0.81f)
				{
					stateAct = 1;
				}
			}
			else{
				getScale.x += 0.06f;
				getScale.y += 0.06f;
				gameObject.GetComponent<Transform>().localScale = getScale;
				if (getScale.x >= 0.59f &&  getScale.x <= 0.61f)
				{
					stateAct = 1;
				}
			}
			break;
		case 1:
			break;
		case 2:
			if (type == 0)
			{
				// Shrinking ends in state -1 once scale lands within 0.1 of zero. For type 0 that
				// is 0.8 → 0.4 → 0, and for other types 0.6 → 0.3 → 0.
				getScale.x -= 0.4f;
				getScale.y -= 0.4f;
				gameObject.GetComponent<Transform>().localScale = getScale;
				if (getScale.x >= -0.1 &&  getScale.x <= 0.1)
				{
					stateAct = -1;
				}
			}
			else{
				getScale.x -= 0.3f;
				getScale.y -= 0.3f;
				gameObject.GetComponent<Transform>().localScale = getScale;
				if (getScale.x >= -0.1 &&  getScale.x <= 0.1)
				{
					stateAct = -1;
				}
			}
			break;
		}
	}
}
