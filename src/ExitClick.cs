/*
 * Quits the application when this object's collider is clicked.
 */
using UnityEngine;

public class ExitClick : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	}
	void OnMouseDown() {
		
		Application.Quit();
	}
}
