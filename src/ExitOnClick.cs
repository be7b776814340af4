/*
 * Destroys the assigned object when this object's collider is clicked.
 */
using UnityEngine;

public class ExitOnClick : MonoBehaviour {
	
	public GameObject thing2Del;
	
	void Start () {
	
	}
	
	void Update () {
	}
	void OnMouseDown() {
		Destroy(thing2Del);
	}
}
