/*
 * Sways a cloud back and forth on x. Speed rises by a each physics step up to the random cap
 * tempSpd, falls back to zero, then the direction flips. Example: with a = 0.0002 and a cap of
 * 0.02, each half-swing takes about 100 steps up and 100 steps down.
 */
using UnityEngine;

public class EngineAwan : MonoBehaviour {
	
	private bool kanan;
	private bool naekSpeed;
	private float tempSpd;
	private float spd;
	private int ct;
	private float a;
	
	// Use this for initialization
	void Start () {
		kanan = true;
		spd = 0;
		tempSpd = UnityEngine.Random.Range(0.015f, 0.02f);
		a = 0.0002f;
		
		naekSpeed = true;
	}
	
	void FixedUpdate()
	{
		if (kanan)
		{
			Vector3 posAwan = GetComponent<Transform>().position;
			posAwan.x += spd;
			GetComponent<Transform>().position = posAwan;
			
			if (naekSpeed)
			{
				spd = spd + a;
				if (spd >= tempSpd)
				{
					naekSpeed = false;
				}
			}
			else
			{
				spd = spd - a;
				if (spd <= 0)
				{
					naekSpeed = true;
					kanan = false;
					spd = 0;
				}
			}
		}
		else
		{
			Vector3 posAwan = GetComponent<Transform>().position;
			posAwan.x -= spd;
			GetComponent<Transform>().position = posAwan;
			
			if (naekSpeed)
			{
				spd = spd + a;
				if (spd >= tempSpd)
				{
					naekSpeed = false;
				}
			}
			else
			{
				spd = spd - a;
				if (spd <= 0)
				{
					naekSpeed = true;
					kanan = true;
					spd = 0;
				}
			}
		}
	}
}
