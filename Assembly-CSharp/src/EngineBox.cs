/*
 * Sets the frame sprite on this object and the content sprite on its child PenampungImage, drawing
 * the frame over the content. A null argument leaves that layer unchanged.
 */
using UnityEngine;

public class EngineBox : MonoBehaviour {

    private SpriteRenderer bingkai;
    private SpriteRenderer isi;
	
	// Use this for initialization
	void Start () {

        bingkai = GetComponent<SpriteRenderer>();
        isi = gameObject.transform.Find("PenampungImage").GetComponent<SpriteRenderer>();
	}

    public void setSprite(Sprite bingkai, Sprite isi)
    {
        if (bingkai != null)
        {
            this.bingkai.sprite = bingkai;
            this.bingkai.sortingOrder = 10;
        }
        
        if(isi != null)
        {
            this.isi.sprite = isi;
            this.isi.sortingOrder = 9;
        }
    }
}
