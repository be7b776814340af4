using UnityEngine;

public class RandomSpawn : MonoBehaviour {

    public Sprite[] s;
	// Use this for initialization
	void Start () {
        // The int upper bound is exclusive, so the index stays in range. An empty array throws.
        GetComponent<SpriteRenderer>().sprite = s[Random.Range(0, s.Length)];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
