/*
 * Returns a new sprite built on the same texture with the rect's width and height scaled by `w`
 * and `h`. Because x and y are unchanged, the crop keeps the bottom-left part.
 */
using UnityEngine;

public class SpriteCutter {
	
	public static Sprite Cut(Sprite input, float w, float h,Vector2 pivot){
		Rect rect = input.textureRect;
		rect.width *= w;
		rect.height *= h;
		return Sprite.Create(input.texture,rect,pivot);
		
	}
}
