/*
 * Drives the menu character by reading and writing the Animator integer "stateChar" and moving the
 * object along x by hand, with the state field choosing the behaviour. In state 0 it walks in from
 * x = -4 to 0, and doJumpMenu then makes it jump. FixedUpdate detects liftoff, sets state 4 and
 * asks the AddingBox on the main camera for a box. When a flattened animation plays, state 5
 * starts the lose zoom. revive and setFinish walk it right until x reaches 2, then WaitAndDo
 * cycles stateChar every two seconds.
 */
using UnityEngine;
using System.Collections;

public class AnimasiTakoMainMenu : MonoBehaviour {
	
	/// <summary>
	/// Values used: -1 until setState, -2 walking off, 0 walking in, 1 free walk, 2 airborne, 4
	/// waiting for the flattened animation, 5 finished.
	/// </summary>
	private int state;
	
	private bool cekLoncat;
	
	private AddingBox manager;
	
	private bool stillPlaying;

	public int tipe;

	/// <summary>
	/// Set while stateChar is neither 3 nor 6, so for tipe 5 one note effect spawns on each entry
	/// into those states.
	/// </summary>
	private bool notShow;

	/// <summary>
	/// Walk-in time, capped at 2 so the walk stops at x = 0.
	/// </summary>
	private float second;

	// True while the walk is inside a footstep window, so each step sounds once.
	private bool diLangkah;
	
	private void Awake() {
		state = -1;
		manager = Camera.main.GetComponent<AddingBox>();
		
		stillPlaying = true;

		notShow = false;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	public void setState(int newState) {
		state = newState;
	}
	
	public int getStateChar() {
		return GetComponent<Animator>().GetInteger("stateChar");
	}
	
	public void revive() {
		stillPlaying = false;
		state = -2;
		GetComponent<Animator>().SetInteger("stateChar", 1);
	}
	
	public void setFinish() {
		stillPlaying = false;
		state = -2;
		GetComponent<Animator>().SetInteger("stateChar", 1);
		StopAllCoroutines();
	}
	
	public int getState() {
		return state;
	}
	
	// Update is called once per frame
	void Update () {
		int stateChar = GetComponent<Animator>().GetInteger("stateChar");
		if (stateChar == 1 || stateChar == 4)
		{
			// normalizedTime mod 1 is the position within the current loop. The sound plays on
			// entering the 0.2–0.3 or 0.7–0.8 window, which gives two steps per cycle.
			float normal = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime;
			normal = normal % 1;
			if ((normal >= 0.2f && normal <= 0.3f) || (normal >= 0.7f && normal <= 0.8f))
			{
				if (!diLangkah)
				{
					manager.playSFX(4);
				}
				diLangkah = true;
			}
			else
			{
				diLangkah = false;
			}
		}
		
		Vector2 getPos = GetComponent<Transform>().position;
		
		switch (state)
		{
		case -2:
			getPos.x = getPos.x + Time.deltaTime * 2;
			GetComponent<Transform>().position = getPos;
			
			if (getPos.x >= 2)
			{
				state = 1;
				GetComponent<Animator>().SetInteger("stateChar", 3);
				// The cycle starts at stateChar 4. revive leaves earlier coroutines running, while
				// setFinish stops them all.
				StartCoroutine(WaitAndDo(4));
			}
			break;
		case 0:
		if (stateChar == 1)
		{
			second += Time.deltaTime;
			if (second > 2)
			{
				second = 2;
			}
			
			// x = -4 + 2 × second, so 0 s gives -4 and 2 s gives 0. Landing within ±0.1 of 0
			// starts the jump and resets the timer.
			getPos.x = -4f + second * 2;
			GetComponent<Transform>().position = getPos;
			if (getPos.x <= 0.1 && getPos.x >= -0.1)
			{
				GetComponent<Animator>().SetInteger("stateChar", 3);
				
				cekLoncat = false;
				StartCoroutine(doJumpMenu());
				
				second = 0;
			}
		}
			break;
		case 1:
		if (stateChar == 1)
		{
			getPos.x = getPos.x + Time.deltaTime * 2;
			GetComponent<Transform>().position = getPos;
		}
		else if (stateChar == 4)
		{
			getPos.x = getPos.x - Time.deltaTime * 2;
			GetComponent<Transform>().position = getPos;
		}
			break;
		case 4:
			if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("GepengKiri")
			    || GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("GepengKanan"))
			{
				state = 5;
				
				manager.doZoomInLose();
			}
			break;
		}

		if (tipe == 5)
		{
			if (stateChar == 6 || stateChar == 3)
			{
				if (notShow)
				{
					GameObject effectBikinBox;
					if (stateChar == 3)
					{
						effectBikinBox = (GameObject)Instantiate(Resources.Load("not kanan"));
					}
					else{
						effectBikinBox = (GameObject)Instantiate(Resources.Load("not kiri"));
					}
					
					effectBikinBox.GetComponent<Transform>().position = GetComponent<Transform>().position;
					effectBikinBox.GetComponent<ParticleHandler>().playAndDestroy();
					notShow = false;
				}
			}
			else
			{
				notShow = true;
			}
		}
	}
	
	void FixedUpdate()
	{
		if (stillPlaying)
		{
			int stateChar = GetComponent<Animator>().GetInteger("stateChar");
			Vector2 getVelocity = GetComponent<Rigidbody2D>().velocity;
			
			switch (stateChar)
			{
			case 10:
				if (state == 2)
				{
					if (cekLoncat)
					{
						if (getVelocity.y < 0)
						{
						}
					}
					else
					{
						// Any vertical velocity after the jump force counts as liftoff. Moving to
						// state 4 stops this branch, so only one box is added.
						if (getVelocity.y != 0)
						{
							cekLoncat = true;
							state = 4;
							
							manager.addBoxMenu();
						}
					}
				}
				break;
			}
		}
		else
		{
		}
	}
	
	IEnumerator doJumpMenu()
	{
		yield return new WaitForSeconds(1);
		
		GetComponent<Animator>().SetInteger("stateChar", 10);
		
		cekLoncat = false;
		
		// The force is applied once, and state 2 lets FixedUpdate watch for liftoff.
		Vector2 force = new Vector2(0, 320);
		GetComponent<Rigidbody2D>().AddForce(force);
		state = 2;
	}
	
	/// <summary>
	/// Every two seconds sets stateChar to nextState, stepping 4, 5, 6, 1, 2, 3, 4 … with 6
	/// wrapping to 1, and never exits. For tipe 6 it also faces x scale 1 on state 1 and -1 on
	/// state 4.
	/// </summary>
	IEnumerator WaitAndDo(int nextState)
	{
		while (true)
		{
			yield return new WaitForSeconds(2);
			
			GetComponent<Animator>().SetInteger("stateChar", nextState);
			
			if (tipe == 6)
			{
				if (nextState == 1)
				{
					transform.localScale = new Vector3(1f, 1f, 1f);
				}
				else if (nextState == 4)
				{
					transform.localScale = new Vector3(-1f, 1f, 1f);
				}
			}
			
			if (nextState == 6)
			{
				nextState = 1;
			}
			else
			{
				nextState = nextState + 1;
			}
		}
	}
	
	
	
	public void stopJump()
	{
	}
	
	/// <summary>
	/// Returns true only on the first hit. stateChar 13 marks the character dead, so repeat calls
	/// return false and the caller reacts once.
	/// </summary>
	public bool setDie()
	{
		int stateChar = GetComponent<Animator>().GetInteger("stateChar");
		if (stateChar != 13)
		{
			GetComponent<Animator>().SetInteger("stateChar", 13);
			manager.State = 3;
			manager.playSFX(2);
			
			return true;
		}
		
		return false;
	}
}
