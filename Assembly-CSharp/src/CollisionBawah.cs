/*
 * Kills a character that enters this trigger. On a later physics step while the manager's State is
 * 4, it clears the shadow, plays dzighEffect at this object and moves orangTua to x = -8. collide
 * is set only when setDie reports a first hit, and doOnce limits the effect to one run until
 * refresh clears both flags.
 */
using UnityEngine;

public class CollisionBawah : MonoBehaviour {
	
	public GameObject orangTua;
	private AddingBox manager;

	private bool doOnce;
	private bool collide;

	// Use this for initialization
	void Start () {
		manager = Camera.main.gameObject.GetComponent<AddingBox>();
		doOnce = false;
		collide = false;
	}

	public void refresh()
	{
		doOnce = false;
		collide = false;
	}
	
	void FixedUpdate () {
		if (manager.State == 4 && !doOnce && collide)
		{
			manager.buangBayangan();

			GameObject tempEffect = manager.dzighEffect;
			tempEffect.GetComponent<Transform>().position = GetComponent<Transform>().position;
			foreach (Transform child in tempEffect.GetComponent<Transform>())
			{
				child.gameObject.GetComponent<ParticleHandler>().play();
			}
			
			Vector3 pos = new Vector3(-8, 0, 0);
			orangTua.GetComponent<Transform>().position = pos;
			doOnce = true;
		}
	}
	
	void OnTriggerEnter2D(Collider2D obj)
	{
		if (obj.gameObject.CompareTag("Tako"))
		{
			if (obj.gameObject.GetComponent<Tako>().setDie())
			{
				collide = true;
			}
		}
		else if (obj.gameObject.CompareTag("TakoMenu"))
		{
			if (obj.gameObject.GetComponent<AnimasiTakoMainMenu>().setDie())
			{
				collide = true;
			}
		}
	}
}
