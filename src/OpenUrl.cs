using UnityEngine;

public class OpenUrl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The target comes from GameManager.myURL, read at click time.
    /// </summary>
    void OnMouseDown() {
        Application.OpenURL(GameManager.myURL);
    }
}
