using UnityEngine;

public class EngineBoxKosong : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}

	public void buang()
	{
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Touching the empty box starts the character's jump.
	/// </summary>
	void OnTriggerEnter2D(Collider2D obj) {
		if (obj.gameObject.CompareTag("Tako"))
		{
			obj.gameObject.GetComponent<Tako>().setJump();
		}
	}
}
