using UnityEngine;

public class SliderScripts : MonoBehaviour
{
    public Sprite[] img;
    public string[] link;
	int index;
	// Use this for initialization
	void Start () {
        makeNewLink();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape)){
            makeNewLink();
        }
	}
    void OnMouseDown() {
        Application.OpenURL(link[index]);
    }
    /// <summary>
    /// Picks a random image different from the current one (the only one, when there is one) and
    /// shows it.
    /// </summary>
    void makeNewLink()
    {
        while (true)
        {
            // The link array is indexed the same way, so it needs at least as many entries as img.
            int newIndex = Random.Range(0, img.Length);
            if (newIndex != index || img.Length < 2)
            {
                index = newIndex;
                break;
            }
        }
        GetComponent<SpriteRenderer>().sprite = img[index];
    }
}
