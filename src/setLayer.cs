using UnityEngine;

/// <summary>
/// Applies the configured sorting order and sorting layer once, at start.
/// </summary>
public class setLayer : MonoBehaviour {

    public int LayerSort;
    public string LayerName;
	// Use this for initialization
	void Start () 
    {
        renderer.sortingOrder = LayerSort;
        renderer.sortingLayerName = LayerName;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
