using UnityEngine;
using System.Collections;


/// <summary>
/// Drives a separate thing object by hand-polled mouse input and moves it back toward this object
/// on release.
/// </summary>
public class DragOnMenu2 : MonoBehaviour {

    Vector3 screenPoint;
    Vector3 offset;
    Vector3 thingStartPosition;
    public GameObject thing;

    public bool destroyWhenEndMove;

    bool onMove;
    bool onDestroy;
    bool onSelect;

    public float speedMoveBack = 30f;

	// Use this for initialization
	void Start () {
        thingStartPosition = thing.transform.position;
	}



	public bool isSelect() {
		return onSelect;
	}

	public bool checkThingInAction(){
		if(Vector3.Distance(thing.transform.position, thingStartPosition) > 2f)
		{
			return true;
		}
		return false;
	}
	
	bool checkDestroy(){
		// Arrival is within 2 units of this object, not of the thing's start.
		if(Vector3.Distance(thing.transform.position,transform.position) < 2f){
			return true;
		}
		return false;
	}
	// Update is called once per frame
	void Update () {
        // onMouseDrag and onMouseUp are not Unity callbacks, so once selected Update polls the button itself.
        if (onSelect)
        {
            if (Input.GetMouseButton(0))
            {
                onMouseDrag();
            }
            else
            {
                onMouseUp();
            }
        }
		if(onMove){
			if(!onDestroy){
		 		thing.transform.position = Vector3.MoveTowards(thing.transform.position
				     ,transform.position, speedMoveBack * Time.deltaTime);	
			}
			if(checkDestroy()){
                Debug.Log("potision = nhau");
				onMove = false;
				// With destroyWhenEndMove the thing jumps to its start after reaching this object.
				if(destroyWhenEndMove){
					thing.transform.position = thingStartPosition;
				}
			}
				
		}
	}
	
	public void SelfD() {
		onMove = false;
		// onDestroy stops further dragging and return motion until the next select.
		onDestroy = true;
		thing.transform.position = thingStartPosition;
	}
	
    void OnMouseDown()
    {
        if (!enabled)
        {
            return;
        }
		onSelect = true;
		onDestroy = false;
        onMove = false;
		 // xác định thời điểm nhấn giữ chuột
        offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
    }
 
    void onMouseDrag()
    {
        if (!enabled)
        {
            return;
        }
        if (!onSelect)
        {
            return;
        }
		if (!onDestroy) {
	        onMove = false;
	        Vector3 mousePoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z);// input.mousePosition là truy xuất vào vị trí 
		   	// trên màn hình của chuột lưu trữ trong mousePoint có kiểu Vector3 (3d)
	        Vector3 cursorPoint = Camera.main.ScreenToWorldPoint(mousePoint) + offset ;
	        thing.transform.position = cursorPoint; // gán tọa độ hiện tại của đối tượng = tọa đồ 2d của chuột	
		} else {
			onMove = false;
		}
        
    }

    void onMouseUp()
    {
        if (!enabled)
        {
            return;
        }
        if (!onSelect)
        {
            return;
        }
        onSelect = false;
        StartCoroutine("endTouch");
    }

    /// <summary>
    /// Enables the thing's collider for 0.1 s so triggers on the drop target can register, then
    /// disables it again.
    /// </summary>
    IEnumerator endTouch() {
        if (thing.collider2D != null)
        {
            thing.collider2D.enabled = true;
            yield return new WaitForSeconds(0.1f);
            thing.collider2D.enabled = false;
            onSelect = false;
        }
        // Return motion begins after the pulse, or at once when the thing has no collider.
        onMove = true;
    }
}
