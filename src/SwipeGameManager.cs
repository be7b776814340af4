/*
 * Tracks the pointer in world space with z set to 0. `inAction` is set while the pointer is inside
 * this object's collider. The shared `currentMouse` object is shown on a press inside the area,
 * follows the pointer while the button is held, and is hidden on release. `SwipeGroupButton` sets
 * `currentMouse`.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwipeGameManager : MonoBehaviour
{
    public static Vector3 touchPosition;
    Vector3 touchTemp;
    public static GameObject currentMouse;
    public static bool inAction;
    public static List<GameObject> allPar = null;
	// Use this for initialization
	void Start () {
	    if(GetComponent<Collider2D>() == null){
            Debug.Log("GAMEMANAGER HAD NO COLLIDER");
            // `Update` reads `collider2D.bounds`, so the object removes itself when it has no
            // collider.
            Destroy(gameObject);
        }
        inAction = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	    touchTemp  = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        touchTemp.z = 0;
		touchPosition = touchTemp;
        if(collider2D.bounds.Contains(touchPosition)){
            inAction = true;
        }else{
            inAction = false;
        }
        // On a press frame `DragMouse` runs before `MouseDown`, so the object is moved to the
        // pointer before it is shown.
        if(Input.GetMouseButton(0)){
            DragMouse();
        }
        if(Input.GetMouseButtonUp(0)){
            MouseUp();
        }
		if(Input.GetMouseButtonDown(0)){
            MouseDown();
        }
        if(!inAction){
            return;
        }

        
	}
    void MouseDown(){
        if(currentMouse != null && inAction){
            currentMouse.SetActive(true);
        }
    }
    void DragMouse() {
		if (currentMouse != null) {
		    currentMouse.transform.position = touchPosition;
		}
    }
    void MouseUp() {
		if (currentMouse != null) {
	        currentMouse.SetActive(false);
		}
    }
}
