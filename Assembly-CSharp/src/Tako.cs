/*
 * Drives the player character from touch input and physics, using the Animator integer "stateChar"
 * as its state machine. Update walks it toward the touch and switches between 0 and 1, setJump
 * sets 2, and FixedUpdate applies the jump impulse and, once it stops rising, moves to 3. While in
 * 3, FixedUpdate feeds the camera; stopJump returns to 0 and setDie sets 4. Game-level effects go
 * through the AddingBox that Start takes from the main camera, so methods that use manager rely on
 * Start having run. secondChance allows a revive after death, and callChange holds an evolve until
 * the next landing.
 */
using UnityEngine;

public class Tako : MonoBehaviour {

	/// <summary>
	/// Set by setJump and setMendarat; FixedUpdate clears it on the first state-2 step with zero
	/// vertical velocity, when it applies the impulse.
	/// </summary>
	private bool isJump = false;

	private Touch touch;
	/// <summary>
	/// Y from the previous fixed step in state 3; its difference to the current y is what
	/// FixedUpdate passes to manager.setCam.
	/// </summary>
	private float lastY;
	GameObject parent;
	AddingBox manager;
	
	/// <summary>
	/// Set once Update sees a Gepeng state, so doZoomInLose runs once per death; revive clears it
	/// and resets stateChar to 0.
	/// </summary>
	private bool stopEverything = false; // Nerima perintah kalo udah death.. else mah boleh diterimah
	private Animator takoAnimator;

	/// <summary>
	/// tipeDamnEgg mirrors localScale.x toward the touch; secondChance allows one revive through
	/// tryToRevive.
	/// </summary>
	public bool tipeDamnEgg, secondChance;
	/// <summary>
	/// Set by evolve; FixedUpdate calls switchToRanger at the next switch from state 2 to 3 and
	/// clears it, while turnBack clears it without switching.
	/// </summary>
	private bool callChange = false;

	void Awake(){
		
		takoAnimator = GetComponent<Animator>();
	}
	
	/// <summary>
	/// Restores the revive and raises the Animator's "secondChance" flag, which tryToRevive lowers
	/// when the revive is used.
	/// </summary>
	public void setBackSecondChance(){
		secondChance = true;
		takoAnimator.SetBool("secondChance", true);
	}

	// Use this for initialization
	void Start () {

		stopEverything = false;
		callChange = false;
		isJump = false;

		// Precondition: the main camera carries an AddingBox, which every manager call below
		// depends on.
		parent = Camera.main.gameObject;
		manager = parent.GetComponent<AddingBox>();
	}

	/// <summary>
	/// Grants the second chance and revives without jumping; unlike tryToRevive it leaves the
	/// Animator flag alone and cancels a pending evolve.
	/// </summary>
	public void turnBack(){
		secondChance = true;
		callChange = false;
		revive();
	}

	public void setLastY(float lastY){
		this.lastY = lastY;
	}

	public float getLastY(){
		return this.lastY;
	}

	void FixedUpdate(){
		int stateChar = takoAnimator.GetInteger("stateChar");
		Vector2 velocity = GetComponent<Rigidbody2D>().velocity;

		// Example: lastY 4.0 and y 3.8 gives setCam(0.2), then lastY becomes 3.8.
		if(stateChar == 3){
			manager.setCam(lastY - GetComponent<Transform>().position.y);
			lastY = GetComponent<Transform>().position.y;
		}else if(stateChar == 2){
			if(velocity.y > 0){
				//jeda
			}else{
				// Zero velocity with isJump marks the first step after setJump zeroed it, so the
				// 320 upward force is applied once; a later step at or below zero means the jump
				// has peaked.
				if(isJump == true && velocity.y == 0)
				{
					isJump = false;
					Vector2 tempForce = new Vector2(0, 320f);
					
					GetComponent<Rigidbody2D>().AddForce(tempForce);	
				}else{
					// Recording lastY first makes the first setCam delta start here; a pending
					// evolve is applied before the manager replaces the box and may zoom out.
					lastY = GetComponent<Transform>().position.y;
					takoAnimator.SetInteger("stateChar", 3);

					if(callChange == true){
						manager.switchToRanger();
						callChange = false;
					}

					manager.replaceBox();
					manager.tryZoomOut();
				}
			}

			GetComponent<Rigidbody2D>().velocity = velocity;
		}

		if(this.gameObject.activeSelf != true || this.gameObject.activeInHierarchy != true){
			return;
		}

		Vector3 posTako = gameObject.GetComponent<Transform>().position;
		// Outside manager state 3 and while alive, "takut" follows bakalKejeduk for the current
		// position, written only when it changes.
		if(manager.State != 3 && takoAnimator.GetInteger("stateChar") != 4){
			if(manager.bakalKejeduk(posTako) == true){
				if(takoAnimator.GetBool("takut") != true){
					takoAnimator.SetBool("takut", true);
				}
			}else{
				if(takoAnimator.GetBool("takut") == true){
					takoAnimator.SetBool("takut", false);
				}
			}
		}
	}

	/// <summary>
	/// Returns false with no change when no chance is left. If stopEverything isn't set yet, revive
	/// leaves stateChar at 4 and setJump ignores it, yet true is returned.
	/// </summary>
	public bool tryToRevive(){
		if(secondChance){
			takoAnimator.SetBool("secondChance", false);
			secondChance = false;
			revive();
			setJump();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Only flags the switch and lets the manager prepare; switchToRanger waits for the next
	/// landing in FixedUpdate.
	/// </summary>
	public void evolve(){
		callChange = true;
		manager.prepareSwitch();
	}
	
	/// <summary>
	/// Acts only after Update has marked the death as handled; takoAnimator is null until Awake has
	/// run.
	/// </summary>
	public void revive(){
		if(stopEverything == true){
			if(takoAnimator != null){
				takoAnimator.SetInteger("stateChar", 0);
			}
			
			stopEverything = false;
		}	
	}
	
	void Update () {
		if(this.gameObject.activeSelf != true || this.gameObject.activeInHierarchy != true){
			return;
		}

		// In state 1, plays sound 4 in two windows per animation loop. Example: normalizedTime
		// 3.25 gives 0.25 after % 1, inside 0.2–0.3, so it plays; 3.5 plays nothing.
		int consider = takoAnimator.GetInteger("stateChar");
		if(consider == 1){
			float normal = takoAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime;
			normal = normal % 1;

			if(normal >= 0.2f && normal <= 0.3f || normal >= 0.7f && normal <= 0.8f){
				manager.playSFX(4);
			}
		}

		Vector3 posTako = gameObject.GetComponent<Transform>().position;
		// Input is read only outside state 4, and only the first touch counts.
		if(takoAnimator.GetInteger("stateChar") != 4){
			if(Input.touchCount > 0){
				touch = Input.GetTouch(0);
				Vector2 posTouch = touch.position;
				posTouch = Camera.main.ScreenToWorldPoint(posTouch);

				// Began, Moved and Stationary share the logic: face the touch side, go from idle
				// to walking, mirror when tipeDamnEgg, and ease x by 10×deltaTime. Example: at 60
				// fps, x 0 toward a touch at 3 moves to about 0.5.
				switch(touch.phase){
				case TouchPhase.Began:
					// Began compares exactly; Moved and Stationary use a 0.01 dead zone in which a
					// walking character goes back to idle.
					if(posTako.x > posTouch.x){
						takoAnimator.SetBool("hadapKanan",false);
						
						if(takoAnimator.GetInteger("stateChar") == 0){
							takoAnimator.SetInteger("stateChar", 1);
						}

						if(tipeDamnEgg == true){
							transform.localScale = new Vector3(-1f, 1f, 1f);
						}
					}else if(posTako.x < posTouch.x){
						takoAnimator.SetBool("hadapKanan",true);
						
						if(takoAnimator.GetInteger("stateChar") == 0){
							takoAnimator.SetInteger("stateChar", 1);
						}

						if(tipeDamnEgg == true){
							transform.localScale = new Vector3(1f, 1f, 1f);
						}
					}else{							
						if(takoAnimator.GetInteger("stateChar") == 1){
							takoAnimator.SetInteger("stateChar", 0);
						}
					}
					
					posTako.x = Mathf.Lerp(posTako.x, posTouch.x, Time.deltaTime*10f);

					break;
				case TouchPhase.Moved:
					if((posTako.x) - (posTouch.x) > 0.01f){
						takoAnimator.SetBool("hadapKanan",false);
						
						if(takoAnimator.GetInteger("stateChar") == 0){
							takoAnimator.SetInteger("stateChar", 1);
						}

						if(tipeDamnEgg == true){
							transform.localScale = new Vector3(-1f, 1f, 1f);
						}
					}else if((posTako.x) - (posTouch.x) < -0.01f){
						takoAnimator.SetBool("hadapKanan",true);
						
						if(takoAnimator.GetInteger("stateChar") == 0){
							takoAnimator.SetInteger("stateChar", 1);
						}

						if(tipeDamnEgg == true){
							transform.localScale = new Vector3(1f, 1f, 1f);
						}
					}else{							
						if(takoAnimator.GetInteger("stateChar") == 1){
							takoAnimator.SetInteger("stateChar", 0);
						}
					}

					posTako.x = Mathf.Lerp(posTako.x, posTouch.x, Time.deltaTime*10f);
						
					break;
				case TouchPhase.Ended:
					if(takoAnimator.GetInteger("stateChar") == 1){
						takoAnimator.SetInteger("stateChar", 0);
					}
					
					break;

				case TouchPhase.Stationary:
					if((posTako.x) - (posTouch.x) > 0.01f){
						takoAnimator.SetBool("hadapKanan",false);

						if(takoAnimator.GetInteger("stateChar") == 0){
							takoAnimator.SetInteger("stateChar", 1);
						}

						if(tipeDamnEgg == true){
							transform.localScale = new Vector3(-1f, 1f, 1f);
						}
					}else if((posTako.x) - (posTouch.x) < -0.01f){
						takoAnimator.SetBool("hadapKanan",true);

						if(takoAnimator.GetInteger("stateChar") == 0){
							takoAnimator.SetInteger("stateChar", 1);
						}

						if(tipeDamnEgg == true){
							transform.localScale = new Vector3(1f, 1f, 1f);
						}
					}else{
						if(takoAnimator.GetInteger("stateChar") == 1){
							takoAnimator.SetInteger("stateChar", 0);
						}
					}
						
					posTako.x = Mathf.Lerp(posTako.x, posTouch.x, Time.deltaTime*10f);
					break;
				}

				// Only x was changed, so y and z keep the values read this frame.
				gameObject.GetComponent<Transform>().position = posTako;
			}
		}else if(stopEverything == false){
			// In state 4, entering any of the four Gepeng states triggers the losing zoom once,
			// guarded by stopEverything.
			if(takoAnimator.GetCurrentAnimatorStateInfo(0).IsName("GepengKiri") || takoAnimator.GetCurrentAnimatorStateInfo(0).IsName("GepengKanan") || takoAnimator.GetCurrentAnimatorStateInfo(0).IsName("GepengKiriRanger") || takoAnimator.GetCurrentAnimatorStateInfo(0).IsName("GepengKananRanger")){				
				manager.doZoomInLose();

				stopEverything = true;
			}
		}
	}

	/// <summary>
	/// Ignored in states 4 and 2. jenisLoncat is 4–6 when tryZoomIn returns true, else 0–2, as
	/// Random.Range excludes its int maximum.
	/// </summary>
	public void setJump(){
		int stateChar = takoAnimator.GetInteger("stateChar");
		if(stateChar != 4 && stateChar != 2){
			takoAnimator.SetBool("takut", false);

			isJump = true;
			Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
			velocity.y = 0;
			GetComponent<Rigidbody2D>().velocity = velocity;

			takoAnimator.SetInteger("stateChar", 2);

			if(manager.tryZoomIn() == true){
				takoAnimator.SetInteger("jenisLoncat", Random.Range(4,7));
			}else{
				takoAnimator.SetInteger("jenisLoncat", Random.Range(0,3));
			}
		}
	}

	/// <summary>
	/// Same guards and velocity reset as setJump, but goes straight to state 3 without an impulse,
	/// so camera follow starts from whatever lastY holds.
	/// </summary>
	public void setMendarat(){
		int stateChar = takoAnimator.GetInteger("stateChar");
		if(stateChar != 4 && stateChar != 2){
			takoAnimator.SetBool("takut", false);

			isJump = true;
			Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
			velocity.y = 0;
			GetComponent<Rigidbody2D>().velocity = velocity;

			takoAnimator.SetInteger("stateChar", 3);
		}
	}

	/// <summary>
	/// Refused while jumping; setting manager.State to 3 also stops the "takut" check in
	/// FixedUpdate.
	/// </summary>
	public bool setDie(){
		int stateChar = takoAnimator.GetInteger("stateChar");
		if(stateChar != 2){
			takoAnimator.SetInteger("stateChar", 4);
			takoAnimator.SetBool("takut", true);
			manager.State = 3;
			manager.playSFX(2);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Only from state 3: back to 0 with vertical velocity zeroed, then manager.hapusSatuBaris;
	/// other states are ignored.
	/// </summary>
	public void stopJump(){
		int stateChar = takoAnimator.GetInteger("stateChar");
		if(stateChar == 3){
			takoAnimator.SetInteger("stateChar", 0);
			Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
			velocity.y = 0;
			GetComponent<Rigidbody2D>().velocity = velocity;

			manager.hapusSatuBaris();
		}
	}
}
