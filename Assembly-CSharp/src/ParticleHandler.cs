/*
 * Stops its particle system on Awake and sets the renderer's sorting order to 25 or 14, depending
 * on particleCahaya.
 */
using UnityEngine;

public class ParticleHandler : MonoBehaviour 
{
	private ParticleSystem ps;
	public bool particleCahaya;

	// Use this for initialization
	void Awake () 
	{
		ps = gameObject.GetComponent<ParticleSystem>();
		if(particleCahaya){
			gameObject.renderer.sortingOrder = 25;
		}else{
			gameObject.renderer.sortingOrder = 14;
		}
		ps.Stop (true);
	}

	public void play()
	{
		if(ps != null){
			ps.Play (true);
		}
	}

	public void playAndDestroy()
	{
		if (ps != null) {
			ps.Play (true);
			// Waits one full emission plus a particle lifetime before removing the object, e.g. 1
			// s + 0.5 s = 1.5 s.
			Destroy (gameObject, ps.startLifetime + ps.duration);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
