using UnityEngine;

/// <summary>
/// A sprite layer that the pointer erases (canClear) or paints back (canFill) while the button is
/// held over it and Check_bool() allows it. It draws on its own copy of the texture and, each time
/// it draws once doneShare of the pixels are cleared (or filled), calls Finish_Clear (or Finish_Fill).
/// </summary>
public abstract class CanEraseable : MonoBehaviour {

	public bool canClear = true;
	public bool canFill;
	/// <summary>
	/// Radius of the brush, in pixels.
	/// </summary>
	public int brushSize = 16;
	public float doneShare = 0.9f;

	private SpriteRenderer sr;
	private Texture2D tex;
	private Color[] pixels;

	public abstract bool Check_bool();
	public abstract void Before_Drawn();
	public abstract void Finish_Fill();
	public abstract void Finish_Clear();

	public void setCanClear(bool value) {
		canClear = value;
	}

	public void setCanFill(bool value) {
		canFill = value;
	}

	// Other sprites sharing the texture keep theirs.
	void Start () {
		sr = GetComponent<SpriteRenderer>();
		Sprite s = sr.sprite;
		tex = new Texture2D(s.texture.width, s.texture.height);
		pixels = s.texture.GetPixels();
		tex.SetPixels(pixels);
		tex.Apply();
		Bounds b = s.bounds;
		sr.sprite = Sprite.Create(tex, s.textureRect, new Vector2(-b.min.x / b.size.x, -b.min.y / b.size.y), s.textureRect.width / b.size.x);
	}

	void Update () {
		if (!Input.GetMouseButton(0) || !Check_bool()) return;
		Bounds b = sr.sprite.bounds;
		Rect r = sr.sprite.textureRect;
		float pixelsPerUnit = r.width / b.size.x;
		Vector3 local = transform.InverseTransformPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		int cx = (int)((local.x - b.min.x) * pixelsPerUnit), cy = (int)((local.y - b.min.y) * pixelsPerUnit);
		if (cx < 0 || cy < 0 || cx >= r.width || cy >= r.height) return;
		Before_Drawn();
		float paint = canClear ? 0 : 1;
		int done = 0;
		for (int y = 0; y < (int)r.height; y++) {
			for (int x = 0; x < (int)r.width; x++) {
				int i = (int)r.x + x + ((int)r.y + y) * tex.width;
				if ((x - cx) * (x - cx) + (y - cy) * (y - cy) <= brushSize * brushSize) pixels[i].a = paint;
				if (pixels[i].a == paint) done++;
			}
		}
		tex.SetPixels(pixels);
		tex.Apply();
		if (done < doneShare * r.width * r.height) return;
		if (canClear) {
			Finish_Clear();
		} else {
			Finish_Fill();
		}
	}
}
