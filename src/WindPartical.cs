using UnityEngine;

/// <summary>
/// Points this object's up axis away from where headPos was at Start.
/// </summary>
public class WindPartical : MonoBehaviour {

	public Transform headPos;
	private Vector3 myRoot;
	
	// Use this for initialization
	void Start () {
		myRoot = headPos.position;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 direct = transform.position-myRoot;
		direct.Normalize();
		float rotate = Mathf.Atan2(direct.y,direct.x)*Mathf.Rad2Deg;
		
		// Minus 90 because the sprite's up axis, not x, should follow the direction.
		transform.rotation = Quaternion.Euler(0,0,rotate-90);
		
	}
}
