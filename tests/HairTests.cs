/*
 * Drives the salon hair tools through the GameTest harness. Each test builds its scene inside
 * Play, then taps, points, presses and advances time on Host, and finally checks the strands, the
 * spawned objects and the button states that result. A tool is picked by tapping a button whose
 * myGameType chooses the behaviour, and a later touch on the hair applies that tool. Lengths and
 * Strand read back the strands that Salon created. The tags bit, foam, Water and win are how the
 * assertions count the copies the tools spawn.
 */
using UnityEngine;
using Xunit;

public class HairTests : GameTest
{
	[Fact]
	public void CutShortensTheStrandsUnderTheFinger()
	{
		// These are declared outside the setup lambda so the closure can assign them and the
		// assertions after Play can reach them.
		ButtonHairItemv2 cutOne = null;
		ButtonHairItem cutAll = null;
		Play(() =>
		{
			Salon(0, 0.1f);
			cutOne = Button<ButtonHairItemv2>(5, -3);
			// The single-strand Cut behaviour sits on the v2 button, while CutTD sits on the older
			// button; the test compares the two.
			cutOne.myGameType = HairMakerManager.GAMETYPE.Cut;
			cutAll = Button<ButtonHairItem>(-5, -3);
			cutAll.myGameType = HairMakerManager.GAMETYPE.CutTD;
		});
		Host.Tap(new Vector3(5, -3, 0));
		// After the Cut button is picked, a tap at height 1.5 over the first strand changes the
		// lengths from full to { 0.5, 1 }, so only the strand under the finger is shortened.
		Host.Tap(new Vector3(0.05f, 1.5f, 0));
		Assert.Equal(new[] { 0.5f, 1f }, Lengths());
		// That cut is expected to leave three bit objects, all gone 1.1 seconds later.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("bit").Length);
		Host.Run(1.1f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("bit"));

		// Tapping the CutTD button lifts it above y -2.6 within half a second, and ResetStages
		// returns it exactly to (-5, -3, 0) after another half second.
		Host.Tap(new Vector3(-5, -3, 0));
		Host.Run(0.5f);
		Assert.True(cutAll.transform.position.y > -2.6f);
		cutAll.ResetStages();
		Host.Run(0.5f);
		Assert.Equal(new Vector3(-5, -3, 0), cutAll.transform.position);
		// With CutTD picked, each tap sets every strand to the same length: 0.3 at height 0.9,
		// then 0.1 at height 0.05.
		Host.Tap(new Vector3(0.05f, 0.9f, 0));
		Assert.Equal(new[] { 0.3f, 0.3f }, Lengths());
		Host.Tap(new Vector3(0.05f, 0.05f, 0));
		Assert.Equal(new[] { 0.1f, 0.1f }, Lengths());
	}
}

public class HairToolTests : GameTest
{
	[Fact]
	public void RestoreRegrowsAStrandATenthATouchUpToItsLength()
	{
		Play(() =>
		{
			Salon(0);
			Button<ButtonHairItem>(5, -3).myGameType = HairMakerManager.GAMETYPE.Cut;
			Button<ButtonHairItem>(-5, -3).myGameType = HairMakerManager.GAMETYPE.Restore;
		});
		Host.Tap(new Vector3(5, -3, 0));
		Host.Tap(new Vector3(0, 0.9f, 0));
		// The Cut tap at height 0.9 runs first, so the strand starts shorter than its full length
		// before Restore is picked.
		Host.Tap(new Vector3(-5, -3, 0));
		Host.Tap(new Vector3(0, 0.2f, 0));
		Host.Run(1.1f);
		// One restore touch plus 1.1 seconds yields 0.4. Seven more touches would add 0.7 for 1.1
		// in total, yet 1 is expected, so growth stops at the strand's full length.
		Assert.Equal(new[] { 0.4f }, Lengths());
		for (int i = 0; i < 7; i++)
		{
			Host.Tap(new Vector3(0, 0.2f, 0));
			Host.Run(1.1f);
		}
		Assert.Equal(new[] { 1f }, Lengths());
	}

	[Fact]
	public void ColourAndTextureButtonsRestyleTheTouchedStrand()
	{
		Sprite curly = Blank(0.4f, 3, 0);
		GameObject hidden = null;
		ParticleSystem sparkle = null;
		Play(() =>
		{
			// Touch zones are switched off here so that a plain tap on a strand is enough to
			// restyle it.
			Salon(0, 2).useTouchZone = false;
			ButtonHairItemv2 colour = Button<ButtonHairItemv2>(5, -3);
			colour.myGameType = HairMakerManager.GAMETYPE.colorChange;
			// The button colour has alpha 0.5, but the strand and the sparkle are both expected at
			// alpha 1, so only the RGB part of myColor carries over.
			colour.myColor = new Color(1, 0, 0, 0.5f);
			colour.thing2HideOnClick = hidden = Obj("Hint", 0, -4);
			ButtonHairItemv2 texture = Button<ButtonHairItemv2>(-5, -3);
			texture.myGameType = HairMakerManager.GAMETYPE.textureChange;
			texture.myTexture = curly;
			sparkle = Obj("Sparkle", 0, 5).AddComponent<ParticleSystem>();
			sparkle.gameObject.AddComponent<ChangeColorPartical>();
		});
		Host.Tap(new Vector3(5, -3, 0));
		// Picking the colour tool hides thing2HideOnClick at once.
		Assert.False(hidden.activeSelf);
		Host.Tap(new Vector3(0, 1, 0));
		Assert.Equal(new Color(1, 0, 0, 1), Strand(0).GetComponent<SpriteRenderer>().color);
		// The second strand stays white, so the colour reaches only the touched strand.
		Assert.Equal(Color.white, Strand(1).GetComponent<SpriteRenderer>().color);
		Assert.Equal(new Color(1, 0, 0, 1), sparkle.startColor);
		Host.Tap(new Vector3(-5, -3, 0));
		// A tap at x 2 reaches the second strand, which takes the exact curly sprite instance.
		Host.Tap(new Vector3(2, 1, 0));
		Assert.Same(curly, Strand(1).GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void WindTiltsTheStrandsAndStraightStretchesThemUntilReleased()
	{
		GameObject particle = null, layered = null;
		Play(() =>
		{
			Salon(0);
			Button<ButtonHairItem>(5, -3).myGameType = HairMakerManager.GAMETYPE.Wind;
			Button<ButtonHairItem>(-5, -3).myGameType = HairMakerManager.GAMETYPE.Straight;
			particle = Obj("WindPartical", 0, 0);
			particle.AddComponent<WindPartical>().headPos = Obj("Head", 2, 0).transform;
			layered = Obj("Layered", 1.5f, 2, Blank(1, 1));
			layered.transform.rotation = Quaternion.Euler(0, 0, 30);
			layered.AddComponent<HairLayer>();
		});
		// Right after setup, the WindPartical at the origin with its head at (2, 0) is expected at
		// 90 degrees about z.
		Assert.Equal(90, particle.transform.rotation.eulerAngles.z, 1);
		// HairLayer sets the sorting order from the layer's rotation: 30 degrees gives 350, and
		// after one frame at 341.57 degrees the order is 50.
		Assert.Equal(350, layered.GetComponent<SpriteRenderer>().sortingOrder);
		layered.transform.rotation = Quaternion.Euler(0, 0, 341.57f);
		Host.Frame();
		Assert.Equal(50, layered.GetComponent<SpriteRenderer>().sortingOrder);

		Host.Tap(new Vector3(5, -3, 0));
		Host.PointAt(new Vector3(2, 2, 0));
		Host.Press();
		Host.Frame();
		// Holding the Wind tool at (2, 2) tilts the first strand to 45 degrees within one frame.
		Assert.Equal(45, Strand(0).transform.rotation.eulerAngles.z, 1);
		Host.Release();
		Host.Frame();

		Host.Tap(new Vector3(-5, -3, 0));
		Host.PointAt(new Vector3(0, 0.3f, 0));
		Host.Press();
		Host.Frame();
		// Holding Straight at height 0.3 stretches the strand to a y scale of 1.1, and two seconds
		// after release it is back to 1.
		Assert.Equal(1.1f, Strand(0).transform.localScale.y, 2);
		Host.Release();
		Host.Run(2);
		Assert.Equal(1f, Strand(0).transform.localScale.y, 2);
	}

	[Fact]
	public void FoamOnTheStrandsOpensTheNextToolsOnceWashedAway()
	{
		// The prefabs are made before Play so the tools can instantiate them; their tags are how
		// the assertions find the copies.
		GameObject foam = Host.Prefab("Foam");
		foam.tag = "foam";
		foam.AddComponent<ParticleSystem>();
		foam.AddComponent<BoxCollider2D>().isTrigger = true;
		AudioClip fizz = Clip("fizz", 0.5f);
		foam.AddComponent<XaPhongCheckIn>().mySound = fizz;
		GameObject water = Host.Prefab("Water");
		water.tag = "Water";
		water.AddComponent<BoxCollider2D>().isTrigger = true;
		GameObject win = Host.Prefab("Win");
		win.tag = "win";
		ButtonHairItem next = null;
		GameObject hint = null;
		Play(() =>
		{
			HairMakerManager manager = Salon(0);
			manager.useWinIfXPDEL = true;
			manager.winEffect = win;
			manager.myParWater = water;
			ButtonHairItem soap = Button<ButtonHairItem>(5, -3);
			soap.myGameType = HairMakerManager.GAMETYPE.SpawnXP;
			soap.myXP = foam;
			soap.myTouchObject = Obj("Soap", 0, -5);
			HairHint soapHint = soap.gameObject.AddComponent<HairHint>();
			soapHint.myHint = hint = Obj("SoapHint", 0, -6);
			soapHint.checker = hint;
			Button<ButtonHairItem>(-5, -3).myGameType = HairMakerManager.GAMETYPE.WaterWash;
			next = Button<ButtonHairItem>(5, 5);
			// The next button starts locked, and listing it in nextXPButtons is what lets the wash
			// unlock it.
			next.canPress = false;
			manager.nextXPButtons = new[] { next };
			WaterDrop tap = Obj("Tap", -8, 5, Blank(1, 1)).AddComponent<WaterDrop>();
			tap._thing = water;
			tap.MaybeHave = 1;
			// Stray carries the same fizz clip and is parented to the first strand; it is expected
			// to be destroyed by the time Play returns.
			GameObject stray = Obj("Stray", 3, 3);
			stray.AddComponent<BoxCollider2D>();
			stray.AddComponent<XaPhongCheckIn>().mySound = fizz;
			stray.transform.parent = Strand(0).transform;
		});
		Assert.Null(GameObject.Find("Stray"));
		// The soap hint is hidden until the soap button is tapped.
		Assert.False(hint.activeSelf);
		Host.Tap(new Vector3(5, -3, 0));
		Assert.True(hint.activeSelf);
		Host.Run(0.5f);
		Host.Tap(new Vector3(0, 1, 0));
		Assert.Same(Strand(0).transform, GameObject.FindWithTag("foam").transform.parent);
		// Two fizz plays are expected once the foam has landed on the strand, parented to it.
		Assert.Equal(2, Host.Log.FindAll(l => l == "PlayClipAtPoint fizz").Count);

		Host.Tap(new Vector3(-5, -3, 0));
		Host.PointAt(new Vector3(0, 1, 0));
		Host.Press();
		// Holding WaterWash on the strand for six seconds leaves water parented to the strand and
		// a drop from the tap beyond x -7. It also removes all foam, spawns exactly one win
		// effect, and enables both the next button and its collider.
		Host.Run(6);
		Host.Release();
		Host.Frame();
		Assert.Contains(GameObject.FindGameObjectsWithTag("Water"), w => w.transform.parent == Strand(0).transform);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Water"), w => w.transform.position.x < -7);
		Assert.Null(GameObject.FindWithTag("foam"));
		Assert.Single(GameObject.FindGameObjectsWithTag("win"));
		Assert.True(next.canPress);
		Assert.True(next.collider2D.enabled);
	}

	[Fact]
	public void FoamRubbedOntoHairStopsAtItsLimitWithOneWinEffect()
	{
		GameObject bubble = Host.Prefab("Bubble");
		bubble.tag = "bit";
		GameObject win = Host.Prefab("Win");
		win.tag = "win";
		makeWhenTouchTag sponge = null;
		Play(() =>
		{
			Salon(0);
			sponge = Obj("Sponge", 3, 1).AddComponent<makeWhenTouchTag>();
			sponge.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
			sponge.thing2MakePrefab = bubble;
			sponge.useLimit = true;
			sponge.myLimit = 2;
			sponge.parWin = win;
		});
		// The sponge steps 0.05 along the strand at height 1, with one frame per step, so it
		// touches the hair on each of ten frames.
		for (int i = 0; i < 10; i++)
		{
			sponge.transform.position = new Vector3(0.05f * i, 1, 0);
			Host.Frame();
		}
		GameObject[] bubbles = GameObject.FindGameObjectsWithTag("bit");
		// With myLimit 2, exactly three bubbles and one win effect are expected, every bubble
		// parented to the first strand.
		Assert.Equal(3, bubbles.Length);
		Assert.All(bubbles, b => Assert.Same(Strand(0).transform, b.transform.parent));
		Assert.Single(GameObject.FindGameObjectsWithTag("win"));
	}

	[Fact]
	public void BinhXitHeldOnItsTargetDropsItsThingIntoPlace()
	{
		GameObject thing = null, hint = null;
		Play(() =>
		{
			Salon();
			GameObject bottle = Obj("Bottle", 0, -5);
			bottle.AddComponent<BoxCollider2D>().isTrigger = true;
			BinhXit binhXit = bottle.AddComponent<BinhXit>();
			binhXit.myActiveThing = thing = Obj("Thing", 2, 3);
			binhXit.myHint = hint = Obj("Hint", 0, -6);
			Obj("Target", 1, 1, null, true).tag = "ABC";
			Button<ButtonHairItem>(5, -3).myTouchObject = bottle;
		});
		Assert.False(thing.activeSelf);
		Host.Tap(new Vector3(5, -3, 0));
		Host.PointAt(new Vector3(1, 1, 0));
		Host.Press();
		// The press is held on the ABC-tagged target: after one second the hint is showing but the
		// thing is still hidden.
		Host.Run(1);
		Assert.True(hint.activeSelf);
		Assert.False(thing.activeSelf);
		Host.Run(1);
		Host.Release();
		// After a second more and the release, the thing shows, the hint hides and objectOnTouch
		// is cleared; 1.1 seconds later the thing is at (2, 3), where it was created.
		Assert.True(thing.activeSelf);
		Assert.False(hint.activeSelf);
		Assert.Null(HairMakerManager.objectOnTouch);
		Host.Run(1.1f);
		Assert.Equal(new Vector3(2, 3, 0), thing.transform.position);
	}

	[Fact]
	public void SwipeCursorFollowsThePointerInsideItsArea()
	{
		GameObject cursor = null, hidden = null;
		Play(() =>
		{
			GameObject area = Obj("Area", 0, 0);
			area.AddComponent<BoxCollider2D>().size = new Vector2(4, 4);
			area.AddComponent<SwipeGameManager>();
			SwipeGroupButton button = Button<SwipeGroupButton>(5, -3);
			button.myMouse = cursor = Obj("Cursor", 0, -6);
			button.thing2Hide = hidden = Obj("Hand", 0, -7);
			cursor.SetActive(false);
		});
		Host.Tap(new Vector3(5, -3, 0));
		// Tapping the swipe button makes its cursor the shared currentMouse and hides thing2Hide.
		Assert.Same(cursor, SwipeGameManager.currentMouse);
		Assert.False(hidden.activeSelf);
		Host.PointAt(new Vector3(1, 1, 0));
		Host.Press();
		Host.Frame();
		// Pressing inside the 4 by 4 area shows the cursor, moving keeps it exactly on the
		// pointer, and releasing hides it again.
		Assert.True(cursor.activeSelf);
		Host.PointAt(new Vector3(1.5f, 0.5f, 0));
		Host.Frame();
		Assert.Equal(new Vector3(1.5f, 0.5f, 0), cursor.transform.position);
		Host.Release();
		Host.Frame();
		Assert.False(cursor.activeSelf);
	}
}
