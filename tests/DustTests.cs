/*
 * Checks dust rubbing. Layer puts a 3.2 square dust sprite over a collider of the same size, and
 * the test drags across it. A layer whose checker is active should clear and finish its step,
 * while one whose checker is inactive should stay as it was.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DustTests : GameTest
{
	static ClearDust Layer(string name, float x, GameObject checker)
	{
		// Null sprite with a box, so the mirror has only a collider, and the dust child is what
		// gets rubbed.
		GameObject mirror = Obj(name, x, 0, null, true);
		mirror.GetComponent<BoxCollider2D>().size = new Vector2(3.2f, 3.2f);
		GameObject dust = Obj(name + "Dust", x, 0, Blank(3.2f, 3.2f));
		dust.transform.parent = mirror.transform;
		ClearDust layer = dust.AddComponent<ClearDust>();
		layer.checker = checker;
		return layer;
	}

	static bool Untouched(ClearDust layer)
	{
		// True only while every pixel of the dust texture still has alpha 1.
		return layer.GetComponent<SpriteRenderer>().sprite.texture.GetPixels().All(p => p.a == 1);
	}

	[Fact]
	public void RubbingADustLayerClearsItAndEndsTheStep()
	{
		GameObject win = Host.Prefab("Win");
		win.tag = "win";
		Sprite dirtA = Blank(1, 1), dirtB = Blank(1, 1);
		ClearDust layer = null, waiting = null;
		GameObject checker = null, next = null, sleeping = null;
		DustManager dust = null;
		Play(() =>
		{
			checker = Obj("Checker", 0, -4);
			checker.AddComponent<ClearnDustAddIn>();
			checkClearnDoneNNext show = checker.AddComponent<checkClearnDoneNNext>();
			show.myO = next = Obj("Next", 6, 4, Blank(1, 1), true);
			next.AddComponent<Drag>();
			next.SetActive(false);
			show.newPos = Obj("NewPos", 3, -3).transform;
			layer = Layer("Mirror", 0, checker);
			layer.winEffect = win;
			layer.DelCheckerWhenEnd = true;
			sleeping = Obj("Sleeping", 0, -5);
			sleeping.SetActive(false);
			waiting = Layer("Window", -5, sleeping);
			dust = Obj("Dust", 5, 0, Blank(1, 1)).AddComponent<DustManager>();
			dust.mySs = new[] { dirtA, dirtB };
		});
		// DustManager is expected to pick one of mySs and to make its collider a trigger.
		Assert.Contains(dust.GetComponent<SpriteRenderer>().sprite, new[] { dirtA, dirtB });
		Assert.True(dust.collider2D.isTrigger);

		// This drag stays inside the window layer at x -5, which spans -6.6 to -3.4. The layer
		// still stays untouched because its checker starts inactive.
		Host.Drag(new Vector3(-6.55f, 0, 0), new Vector3(-3.45f, 0, 0), 20);
		Assert.True(Untouched(waiting));

		// This drag crosses the mirror, which spans -1.6 to 1.6. The layer is then done, one win
		// effect exists, and the mirror's collider is off.
		Host.Drag(new Vector3(-1.55f, 0, 0), new Vector3(1.55f, 0, 0), 20);
		Assert.True(layer.checkDone());
		Assert.Single(GameObject.FindGameObjectsWithTag("win"));
		Assert.False(layer.transform.parent.collider2D.enabled);
		Host.Run(1.1f);
		Assert.True(next.activeSelf);
		Assert.Equal(new Vector3(3, -3, 0), next.transform.position);
		Host.Run(1);
		Assert.False(checker.activeSelf);
		Assert.False(layer.gameObject.activeSelf);

		// After being shown, next treats NewPos (3, -3) as home, so a drag away from there brings
		// it back.
		Host.Drag(new Vector3(3, -3, 0), new Vector3(0, -3, 0), 5);
		Host.Run(1);
		Assert.Equal(new Vector3(3, -3, 0), next.transform.position);
	}
}
