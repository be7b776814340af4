using UnityEngine;

/// <summary>
/// Shifts an eye a fixed 0.03 toward the pointer from its start position.
/// </summary>
public class EyeController : MonoBehaviour {


	private Vector3 center;

	void Start () {
		center = transform.localPosition;
	}
	
	void Update () {

		// In the Play3 level the eye is recentred and the component removed.
		if(Application.loadedLevelName == "Play3"){
			transform.localPosition = center;
			Destroy(this);
			return;
		}
		
		Vector3 world_pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		world_pos.z = transform.position.z;
		// center is a local position, so the pointer is compared with it in the parent's space.
		Vector3 cursor = (transform.parent.InverseTransformPoint(world_pos) - center);
		// If the pointer sits exactly on center the magnitude is zero and the result is not a
		// number.
		cursor = cursor / cursor.magnitude;
		cursor = cursor * 0.03f;
		transform.localPosition = center + cursor;
	}
}
