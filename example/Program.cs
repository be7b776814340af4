// Does the Unity player's part for one scene: a chair with three hair strands and a Cut tool
// button. It taps the button, drags the pointer across the strands and prints their lengths.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static Sprite Blank(int width, int height, Vector2 pivot)
	{
		return Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), pivot, 100);
	}

	static void Main()
	{
		// Made with Host.Prefab, the hair bit and hair fall are skipped by the cleanup at the
		// start of LoadScene, so they outlive it.
		GameObject bit = Host.Prefab("HairBit");
		bit.AddComponent<SpriteRenderer>().sprite = Blank(10, 30, new Vector2(0.5f, 0.5f));
		GameObject fall = Host.Prefab("HairFall");
		fall.AddComponent<ParticleSystem>();
		HairFall hairFall = fall.AddComponent<HairFall>();
		hairFall.hairSample = bit;
		hairFall.myScale = 1;

		Host.AddScene("Play1", () =>
		{
			GameObject chair = new GameObject("HairMakerManager");
			chair.transform.position = new Vector3(0, 1.5f, 0);
			// Without a sprite the collider keeps this size: 6 by 5 around (0, 1.5), so x -3 to 3
			// and y -1 to 4, taking in the whole drag path.
			chair.AddComponent<BoxCollider2D>().size = new Vector2(6, 5);
			chair.AddComponent<AudioSource>();
			HairMakerManager manager = chair.AddComponent<HairMakerManager>();
			manager.useTouchZone = true;
			manager.myParHairFall = fall;
			for (int i = 0; i < 3; i++)
			{
				GameObject strand = new GameObject("Strand" + i);
				// Strands stand at x -1, 0 and 1, each 0.4 wide from Blank's 40 pixels at 100 per
				// unit, so the drag from x -1.5 to 1.5 crosses all three.
				strand.transform.position = new Vector3(i - 1, 0, 0);
				strand.AddComponent<SpriteRenderer>().sprite = Blank(40, 300, new Vector2(0.5f, 0));
				strand.AddComponent<HairControl>();
			}
			GameObject button = new GameObject("CutButton");
			button.transform.position = new Vector3(5, -3, 0);
			button.AddComponent<SpriteRenderer>().sprite = Blank(100, 100, new Vector2(0.5f, 0.5f));
			// Added after the sprite, the collider takes its 1 by 1 box around (5, -3), where the
			// tap lands.
			button.AddComponent<BoxCollider2D>();
			button.AddComponent<ButtonHairItemv2>().myGameType = HairMakerManager.GAMETYPE.Cut;
		});
		Host.LoadScene("Play1");
		Host.Frame();

		Print("before the cut");
		Host.Tap(new Vector3(5, -3, 0));
		Host.Drag(new Vector3(-1.5f, 1.5f, 0), new Vector3(1.5f, 1.5f, 0), 30);
		Print("after the cut");
	}

	static void Print(string when)
	{
		string lengths = string.Join(", ", Enumerable.Range(0, 3).Select(i => GameObject.Find("Strand" + i).transform.localScale.y.ToString("0.00")));
		Console.WriteLine("Strand lengths " + when + ": " + lengths);
	}
}
