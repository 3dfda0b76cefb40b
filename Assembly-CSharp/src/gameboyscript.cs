/*
 * When a "Tako"-tagged collider enters while its stateChar isn't 4 and "takut" is false, moves
 * parent to x = -8 and calls evolve on it.
 */
using UnityEngine;

public class gameboyscript : MonoBehaviour {

	public GameObject parent;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D o)
	{
		if(o.gameObject.CompareTag("Tako") && o.GetComponent<Animator>().GetInteger("stateChar") != 4 && o.GetComponent<Animator>().GetBool("takut") != true){
			Vector3 temp = parent.transform.position;
			temp.x = -8f;
			parent.transform.position = temp;

			o.gameObject.GetComponent<Tako>().evolve();
		}
	}
}
