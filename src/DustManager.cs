using UnityEngine;

public class DustManager : MonoBehaviour {

    public Sprite[] mySs;
	// Use this for initialization
	void Start () {
        // The int upper bound is exclusive, so every sprite can be picked. An empty array throws
        // here.
        GetComponent<SpriteRenderer>().sprite = mySs[Random.Range(0, mySs.Length)];

        // Added after the sprite is set, so the box fits that sprite.
        gameObject.AddComponent<BoxCollider2D>();
        collider2D.isTrigger = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
