/*
 * Lets the player drag this object with the mouse and, after release, slide it back to its
 * recorded start point unless `onGoal` has been set. A press turns the collider off and stores the
 * grab offset, and each drag frame places the object under the cursor. Release records the drop
 * position and bounds, turns the collider back on and, 0.1 s later, `MakeMove` starts the return.
 * `Update` then moves it back and restores the collider on arrival.
 */
using UnityEngine;


public class DragOnMenu : MonoBehaviour
{
    public bool onGoal;
	Vector3 screenPoint;
    Vector3 offset;
    Vector3 thingStartPosition;
    bool onMove;
    bool onTouch;

	Vector3 dropPotision;
	Bounds dropBounds;

    /// <summary>
    /// Return speed in local units per second, passed to `MoveTowards` as `speedMoveBack *
    /// Time.deltaTime`.
    /// </summary>
    public float speedMoveBack = 30f;
	// Use this for initialization
	void Start () {
        thingStartPosition = transform.localPosition;
		// Until the first release, the drop bounds and position describe the object where it
		// starts.
		dropBounds = gameObject.collider2D.bounds;
		dropPotision = transform.position;
	}

	public bool checkThingInAction() {
		// Measured in local space against the start point. A move of more than 2 units counts as
		// being in action.
		if (Vector3.Distance(transform.localPosition, thingStartPosition) > 2f) {
			return true;
		}
		return false;
	}

	bool checkDestroy() {
		// The 0.1 tolerance lets `Update` snap exactly to the start once the slide has almost
		// arrived.
		if (Vector3.Distance(transform.localPosition, thingStartPosition) < 0.1f) {
			return true;
		}
		return false;
	}
	
	// Update is called once per frame
	void Update () {
		if (onMove) {
            if (!onGoal)
            {
                // While `onGoal` is true the object is not moved back, so it only ends the return
                // if it is already within 0.1 of the start.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, thingStartPosition, speedMoveBack * Time.deltaTime);
            }
            if (checkDestroy()) {
                transform.localPosition = thingStartPosition;
                collider2D.enabled = true;
                onMove = false;
            }
		}
	}

    public void SelfD() {
        onMove = false;
        onGoal = false;
        // Neither this nor `Reset` changes the collider state.
        transform.localPosition = thingStartPosition;
    }

    public void Reset() {
        SelfD();
    }

    public void setStartPoint(Vector3 startPoint) {
        // Later returns and the `checkThingInAction` distance use this point.
        thingStartPosition = startPoint;
    }

    void OnMouseDown()
    {
        if (!enabled)
        {
            return;
        }
        // The collider stays off for the whole drag and is turned back on in `OnMouseUp`.
        collider2D.enabled = false;
        onTouch = true;
        onMove = false;
		 // xác định thời điểm nhấn giữ chuột
        offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
    }
 
    void OnMouseDrag()
    {
        if (!enabled)
        {
            return;
        }
        onTouch = true;
        if (!onGoal) {
            onMove = false;
            Vector3 mousePoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z);// input.mousePosition là truy xuất vào vị trí 
	   	    //trên màn hình của chuột lưu trữ trong mousePoint có kiểu Vector3(3d)
            Vector3 cursorPoint = Camera.main.ScreenToWorldPoint(mousePoint) + offset ;
            transform.position = cursorPoint; // gán tọa độ hiện tại của đối tượng = tọa đồ 2d của chuột
        }else{
            onMove = false;
        }
    }

    void OnMouseUp()
    {
		// Recorded before the enabled check, so the drop position is updated even when the
		// component is disabled.
		dropPotision = transform.position;
        if (!enabled)
        {
            return;
        }
		dropBounds = gameObject.collider2D.bounds;
        onTouch = false;
        collider2D.enabled = true;
        // The collider is on for 0.1 s at the drop spot before `MakeMove` turns it off again.
        // Setting `onGoal` within that window stops the slide back.
        Invoke("MakeMove", 0.1f);
    }

	public bool isOnTouch() {
		return onTouch;
	}

	public Bounds getDropBounds() {
		return dropBounds;
	}

	public Vector3 getDropPotision() {
		return dropPotision;
	}

    public void MakeMove() {
		Debug.Log("MAKE MOVE");
        collider2D.enabled = false;
        onMove = true;
    }
}
