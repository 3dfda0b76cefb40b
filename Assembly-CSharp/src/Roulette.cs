/*
 * Spins a wheel of eight sectors from a clockwise swipe around the screen centre and marks the
 * sector under the pointer. Update runs only while available is set; it measures the swipe's path
 * length and duration and, if the swipe is fast enough, applies one torque; reset must be called
 * before the next spin. FixedUpdate passes the slowing speed to the sound's pitch and moves the
 * marker when the sector changes, and getSelected reports the marked sector.
 */
using UnityEngine;

public class Roulette : MonoBehaviour 
{
	private float lx, ly, x, y, sTime, dt, totalS;
	private bool doPuter, stopPuter;
	private float mw, mh,w,h;
	private bool udahMuter;
	private SpriteRenderer[] gambarTerang;
	private int last;
	private AddingBox manager;
	private SoundManager sm;
	public GameObject segitiga;

	private float power;
	public bool available;
	
	// Use this for initialization
	void Start () 
	{
		this.manager = Camera.main.gameObject.GetComponent<AddingBox>();
		this.sm = Camera.main.gameObject.GetComponent<SoundManager>();
		available = false;
		dt = 0.0f;
		totalS = 0.0f;
		doPuter = false;
		stopPuter = false;
		udahMuter = false;
		w = Screen.width;
		h = Screen.height;
		mw = w/2.0f;
		mh = h/2.0f;

		// Sectors are stored in the index order that showColor returns; for each one, its
		// "WarnaGelap" sprite is shown only while that sector is current, starting with sector 0.
		GameObject[] gambarJuring = new GameObject[8];
		gambarJuring[0] = this.gameObject.transform.Find ("JuringOrangeA").gameObject;
		gambarJuring[1] = this.gameObject.transform.Find ("JuringBiruA").gameObject;
		gambarJuring[2] = this.gameObject.transform.Find ("JuringIjoA").gameObject;
		gambarJuring[3] = this.gameObject.transform.Find ("JuringPinkB").gameObject;
		gambarJuring[4] = this.gameObject.transform.Find ("JuringOrangeB").gameObject;
		gambarJuring[5] = this.gameObject.transform.Find ("JuringBiruB").gameObject;
		gambarJuring[6] = this.gameObject.transform.Find ("JuringIjoB").gameObject;
		gambarJuring[7] = this.gameObject.transform.Find ("JuringPinkA").gameObject;
		this.gambarTerang = new SpriteRenderer[8];
		for (int i = 0; i < 8; i++) {
			this.gambarTerang [i] = gambarJuring [i].transform.Find ("WarnaGelap").gameObject.GetComponent<SpriteRenderer> ();
			this.gambarTerang[i].enabled = false;
		}
		last = 0;
		this.gambarTerang [last].enabled = true;

		this.power = 0.0f;
	}

	public void reset()
	{
		this.rigidbody.angularVelocity = Vector3.zero;
		Quaternion q = this.gameObject.transform.rotation;
		// Sets the z angle to 22.5 degrees, the middle of sector 0's range in showColor.
		q.eulerAngles = new Vector3 (0.0f, 0.0f, 360.0f - 337.5f);
		this.gameObject.transform.rotation = q;
		this.stopPuter = false;
		this.power = 0.0f;
		dt = 0.0f;
		totalS = 0.0f;
		doPuter = false;
		udahMuter = false;
	}

	// Update is called once per frame
	void Update () 
	{
		if (!available) {
			return;
		}
		if (Input.touchCount > 0) {
			Touch myTouch = Input.GetTouch (0);
			switch(myTouch.phase) {
				case TouchPhase.Began :
					lx = myTouch.position.x;
					ly = myTouch.position.y;
					// Each new touch restarts the measurement, and doPuter is cleared if a later
					// move goes the wrong way.
					sTime = Time.realtimeSinceStartup;
					doPuter = true;
					totalS = 0.0f;
				break;
				case TouchPhase.Ended :
					dt = Time.realtimeSinceStartup - sTime;
					if(doPuter && !stopPuter) {
						// Average speed in pixels per second, divided by the duration in
						// milliseconds: 500 px in 0.5 s gives 1000/500*-396 = -792, enough to
						// spin; 300 px in 0.6 s gives about -330, which is ignored. A spin sets
						// stopPuter, which blocks further spins until reset.
						float rata = totalS/dt;
						float force = (rata / (dt * 1000.0f)) * -396.0f;
						if(force <= -400.0f) {
							stopPuter = true;
							this.manager.playSFX(15);
							this.manager.playSFX(16);
							doPuter = false;
							this.gameObject.GetComponent<Rigidbody>().AddTorque(new Vector3(0,0,force));
							totalS = 0.0f;
						}
					}
				break;
				case TouchPhase.Canceled :
					dt = Time.realtimeSinceStartup - sTime;
				break;
				case TouchPhase.Moved :
					x = myTouch.position.x;
					y = myTouch.position.y;
					// Unity touch y grows upwards, so this is the top-left quadrant, where the
					// finger must move right; in the top-right it must move down, bottom-right
					// left and bottom-left up, each with 10 pixels of slack, which makes the swipe
					// clockwise.
					if(lx >= 0.0f && lx <= mw && ly >= mh && ly <= h) {
						if(x >= lx - 10.0f) {
							totalS += Mathf.Sqrt((x-lx)*(x-lx) + (y-ly)*(y-ly));
						} else {
							doPuter = false;
						}
					} else if(lx >= mw && lx <= w && ly >= mh && ly <= h) {
						if(y <= ly + 10.0f) {
							totalS += Mathf.Sqrt((x-lx)*(x-lx) + (y-ly)*(y-ly));
						} else {
							doPuter = false;
						}
					} else if(lx >= mw && lx <= w && ly >= 0.0f && ly <= mh) {
						if(x <= lx + 10.0f) {
							totalS += Mathf.Sqrt((x-lx)*(x-lx) + (y-ly)*(y-ly));
						} else {
							doPuter = false;
						}
					} else if(lx >= 0.0f && lx <= mw && ly >= 0.0f && ly <= mh) {
						if(y >= ly - 10.0f) {
							totalS += Mathf.Sqrt((x-lx)*(x-lx) + (y-ly)*(y-ly));
						} else {
							doPuter = false;
						}
					}
					// Each move is measured from the previous position, so totalS is the path
					// length, not the straight-line distance.
					lx = myTouch.position.x;
					ly = myTouch.position.y;
				break;
			}
		}
	}

	void FixedUpdate()
	{
		if (this.rigidbody.angularVelocity.z > 0.0f) {
			udahMuter = true;
		} else if (this.rigidbody.angularVelocity.z < 0.0f) {
			// The first negative velocity is kept as the reference, so the ratio starts at 1 and
			// falls as the wheel slows.
			if(this.power == 0.0f)
			{
				this.power = this.rigidbody.angularVelocity.z;
			}
			this.sm.setPitchMuter(this.rigidbody.angularVelocity.z/this.power);
		}

		int curr = this.showColor();
		if (last != curr) {
			this.gambarTerang[last].enabled = false;
			last = curr;
			this.gambarTerang[last].enabled = true;
		}
	}

	/// <summary>
	/// Returns -1 until FixedUpdate has seen a positive z angular velocity since Start or reset.
	/// </summary>
	public int getSelected()
	{
		if (udahMuter) {
			return last;
		}
		return -1;
	}

	private int showColor()
	{
		Vector3 angles = this.gameObject.transform.rotation.eulerAngles;
		int add = 0;
		// When the pointer is tilted between 10 and 180 degrees, its angle, capped at 45, is added
		// to the wheel's; a pointer at 30 and a wheel at 30 give 60, which is sector 7.
		if(this.segitiga.transform.rotation.eulerAngles.z > 10.0f){
			if (this.segitiga.transform.rotation.eulerAngles.z < 180.0f) {
				add = 0;
				if(this.segitiga.transform.rotation.eulerAngles.z > 45.0f)
				{
					angles.z += 45.0f;
				}else{
					angles.z += this.segitiga.transform.rotation.eulerAngles.z;
				}
			}
		}
		// Each 45-degree range maps to one sector, counting down from 7 as the angle grows; a sum
		// above 360 matches no range, so the previous sector stays.
		if (angles.z > 0.0f	&& angles.z <= 45.0f) {
			if(add == -1){
				return 7;
			}
			return 0;
		} else if(angles.z > 45.0f	&& angles.z <= 90.0f) {
			return 7 + add;
		} else if(angles.z > 90.0f	&& angles.z <= 135.0f) {
			return 6 + add;
		} else if(angles.z > 135.0f	&& angles.z <= 180.0f) {
			return 5 + add;
		} else if(angles.z > 180.0f	&& angles.z <= 225.0f) {
			return 4 + add;
		} else if(angles.z > 225.0f	&& angles.z <= 270.0f) {
			return 3 + add;
		} else if(angles.z > 270.0f	&& angles.z <= 315.0f) {
			return 2 + add;
		} else if(angles.z > 315.0f	&& angles.z <= 360.0f) {
			return 1 + add;
		}
		return last;
	}
}
