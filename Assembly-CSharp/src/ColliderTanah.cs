using UnityEngine;

public class ColliderTanah : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter2D(Collider2D obj)
	{
		// Lets a menu character stop its jump when it touches the ground.
		if (obj.gameObject.CompareTag("TakoMenu"))
		{
			obj.gameObject.GetComponent<AnimasiTakoMainMenu>().stopJump();
		}
	}
}
