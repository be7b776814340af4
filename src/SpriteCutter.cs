using UnityEngine;

public class SpriteCutter {
	
	/// <summary>
	/// w and h scale the texture rect from its origin, so 0.5 height keeps the bottom half.
	/// </summary>
	public static Sprite Cut(Sprite input, float w, float h,Vector2 pivot){
		Sprite tem;
		Texture2D temT = input.texture;
		Rect temR = input.textureRect;
		temR.width *= w;
		temR.height *= h;
		tem = Sprite.Create(temT,temR,pivot);
		return tem;
		
	}
}
