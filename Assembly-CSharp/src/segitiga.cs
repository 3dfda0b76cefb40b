/*
 * Each frame keeps this object and its HingeJoint's connected anchor 3.3 units above parent's y,
 * with x and z from the start position (anchor x and z stay zero); a 3D trigger entry plays sound
 * 17.
 */
using UnityEngine;

public class segitiga : MonoBehaviour {

	// Use this for initialization

	public GameObject parent;
	Vector3 conAnchor;
	Vector3 oripos;
	AddingBox manager;

	void Start () {
		manager = Camera.main.gameObject.GetComponent<AddingBox>();
		oripos = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		oripos.y = 3.3f + parent.transform.position.y;
		gameObject.transform.position = oripos;
		conAnchor.y = 3.3f + parent.transform.position.y;
		gameObject.GetComponent<HingeJoint>().connectedAnchor = conAnchor;
	}

	void OnTriggerEnter(Collider o){
		manager.playSFX(17);
	}
}
