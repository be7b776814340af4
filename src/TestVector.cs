using UnityEngine;

public class TestVector : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Vector3 a = new Vector3(2,3,0);
		Vector3 b = new Vector3(1,2,0);
		Vector3 c = a-b;
		// Logs (1,1,0) with magnitude of about 1.414.
		Debug.Log(""+c+", mai:"+c.magnitude);
		 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
