/*
 * Shows one random sprite from the first five entries of `pics`. Escape swaps in a different one,
 * and a click opens the `url` entry with the same index.
 */
using UnityEngine;

public class ImageSlides : MonoBehaviour
{
    public Sprite[] pics;
    public string[] url;
    int index;
	// Use this for initialization
	void Start () {
        index = Random.Range(0,5);
        GetComponent<SpriteRenderer>().sprite = pics[index];
	}
	
	// Update is called once per frame
	void Update () {
	if (Input.GetKeyDown(KeyCode.Escape)){
            // Redraws from 0 to 4 until the value differs from the current index, so Escape always
            // changes the picture.
            while (true)
            {
                int newIndex = Random.Range(0, 5);
                if (newIndex != index)
                {
                    index = newIndex;
                    break;
                }
            }
            GetComponent<SpriteRenderer>().sprite = pics[index];
        }
	}
    void OnMouseDown() {
        Application.OpenURL(url[index]);
    }
}
