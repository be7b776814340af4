using System.IO;
using System.Linq;
using UnityEngine;

// The engine's scene and the scripts' statics are shared: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with an empty engine, a PlayerPrefs folder of its own and no tool chosen.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		Host.PrefsFolder = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid());
		HairMakerManager.gameType = HairMakerManager.GAMETYPE.nope;
		HairMakerManager.objectOnTouch = null;
		HairMakerManager.effectOnTouch = null;
		HairMakerManager.touchSound = null;
		HairMakerManager.allPar = null;
		SwipeGameManager.currentMouse = null;
	}

	/// <summary>A blank sprite of that size in world units (10 pixels a unit), its pivot at pivotY of its height.</summary>
	protected static Sprite Blank(float width, float height, float pivotY = 0.5f)
	{
		return Sprite.Create(new Texture2D((int)(width * 10), (int)(height * 10)), new Rect(0, 0, width * 10, height * 10), new Vector2(0.5f, pivotY), 10);
	}

	protected static AudioClip Clip(string name, float seconds)
	{
		return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false, false);
	}

	protected static GameObject Obj(string name, float x, float y, Sprite sprite = null, bool box = false)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		if (sprite != null) g.AddComponent<SpriteRenderer>().sprite = sprite;
		if (box) g.AddComponent<BoxCollider2D>();
		return g;
	}

	protected static T Button<T>(float x, float y) where T : Component
	{
		return Obj("Button", x, y, Blank(1, 1), true).AddComponent<T>();
	}

	/// <summary>Builds the scene with a method of the test's, loads it and runs its first frame.</summary>
	protected static void Play(System.Action build, string name = "Play1")
	{
		Host.AddScene(name, build);
		Host.LoadScene(name);
		Host.Frame();
	}

	/// <summary>A touch zone from (-3,-1) to (3,4) with a hair-fall prefab, and a strand 3 high at each x.</summary>
	protected static HairMakerManager Salon(params float[] strandXs)
	{
		GameObject chair = Obj("Chair", 0, 1.5f);
		chair.AddComponent<BoxCollider2D>().size = new Vector2(6, 5);
		chair.AddComponent<AudioSource>();
		HairMakerManager manager = chair.AddComponent<HairMakerManager>();
		manager.useTouchZone = true;
		GameObject bit = Host.Prefab("HairBit");
		bit.tag = "bit";
		GameObject fall = Host.Prefab("HairFall");
		fall.AddComponent<ParticleSystem>();
		fall.AddComponent<HairFall>().hairSample = bit;
		manager.myParHairFall = fall;
		for (int i = 0; i < strandXs.Length; i++)
			Obj("Strand" + i, strandXs[i], 0, Blank(0.4f, 3, 0)).AddComponent<HairControl>();
		return manager;
	}

	protected static GameObject Strand(int i) { return GameObject.Find("Strand" + i); }

	protected static float[] Lengths()
	{
		return Object.FindObjectsOfType(typeof(HairControl)).Select(h => (float)System.Math.Round(((HairControl)h).transform.localScale.y, 2)).OrderBy(l => l).ToArray();
	}
}
