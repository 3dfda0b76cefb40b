using UnityEngine;

public class CollisionAtas : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter2D(Collider2D obj)
	{
		// Ends the character's jump when it touches this collider.
		if (obj.gameObject.CompareTag("Tako"))
		{
			obj.gameObject.GetComponent<Tako>().stopJump();
		}
	}
}
