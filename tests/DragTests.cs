/*
 * Checks the drag scripts by building small scenes with the GameTest helpers and driving the
 * pointer through Host. It then asserts where items end up, which object they are parented to,
 * which components remain and what is active. Each scene is built inside the lambda given to Play,
 * so the locals it fills start as null and are read only after Play returns. Drags, frames and Run
 * calls advance the scene in order, and each assertion checks the state at that point.
 */
using UnityEngine;
using Xunit;

public class DragTests : GameTest
{
	/// <summary>
	/// Makes a 2 by 2 trigger box centred on (x, y), so Target(0, 3) covers x from -1 to 1 and y
	/// from 2 to 4. A drop at (0, 3) lands on it, and a drop at (4, 0) misses it.
	/// </summary>
	static BoxCollider2D Target(float x, float y)
	{
		BoxCollider2D target = Obj("Target", x, y).AddComponent<BoxCollider2D>();
		target.isTrigger = true;
		target.size = new Vector2(2, 2);
		return target;
	}

	[Fact]
	public void ItemDroppedOnItsTargetLandsThereAndOffItGoesHome()
	{
		// Made outside the lambda so the same reference can be checked with Assert.Same after the
		// drop.
		Sprite worn = Blank(1, 1);
		DragItemToTarget hat = null, bow = null;
		GameObject shown = null;
		BoxCollider2D head = null;
		Play(() =>
		{
			head = Target(0, 3);
			hat = Obj("Hat", -4, -3, Blank(1, 1), true).AddComponent<DragItemToTarget>();
			hat.gameObject.AddComponent<Drag>();
			hat.target = head;
			hat.useRange = false;
			hat.useNewSprite = true;
			hat.newSprite = worn;
			hat.ActiveOtherOnTarget = true;
			hat.thing2Active = shown = Obj("Shown", 0, -5);
			// Starts inactive so the later check shows that the drop turned it on.
			shown.SetActive(false);
			// The bow shares the head as its target but sets nothing else. It is released at (4,
			// 0), outside the box, so it should first stay where it was released and then go home.
			bow = Obj("Bow", 4, -3, Blank(1, 1), true).AddComponent<DragItemToTarget>();
			bow.gameObject.AddComponent<Drag>();
			bow.target = head;
		});
		Host.Drag(new Vector3(4, -3, 0), new Vector3(4, 0, 0), 10);
		Assert.Equal(new Vector3(4, 0, 0), bow.transform.position);
		Host.Run(1);
		Assert.Equal(new Vector3(4, -3, 0), bow.transform.position);

		// After the hat is dropped in the middle of the head, it is parented there at once and
		// loses its Drag. Its new sprite and the shown object only appear after Run(2.2f), which
		// is why shown is still inactive just after the drop.
		Host.Drag(new Vector3(-4, -3, 0), new Vector3(0, 3, 0), 10);
		Assert.Same(head.transform, hat.transform.parent);
		Assert.Null(hat.GetComponent<Drag>());
		Assert.False(shown.activeSelf);
		Host.Run(2.2f);
		Assert.Equal(new Vector3(0, 3, 0), hat.transform.position);
		Assert.Same(worn, hat.GetComponent<SpriteRenderer>().sprite);
		Assert.True(shown.activeSelf);
	}

	[Fact]
	public void PlayObjectDroppedOnItsTargetPlaysThenComesBack()
	{
		GameObject action = null, button = null;
		DragNPlayObject toy = null;
		Play(() =>
		{
			toy = Obj("Toy", -4, -3, Blank(1, 1), true).AddComponent<DragNPlayObject>();
			toy.gameObject.AddComponent<Drag>();
			toy.target = Target(0, 3);
			toy.onTargetAction = action = Obj("Play", 0, -6);
			toy.disableButtonsOnAction = true;
			toy.time2enableBack = 2;
			button = Obj("Item", 5, 5, Blank(1, 1), true);
			button.tag = "ButtonItem";
		});
		Assert.False(action.activeSelf);
		Host.Drag(new Vector3(-4, -3, 0), new Vector3(0, 3, 0), 10);
		Assert.True(action.activeSelf);
		Assert.False(button.collider2D.enabled);
		// 2.1 is just past the 2 set in time2enableBack.
		Host.Run(2.1f);
		Assert.False(action.activeSelf);
		Assert.True(button.collider2D.enabled);
		Assert.True(toy.collider2D.enabled);
		Assert.Equal(new Vector3(-4, -3, 0), toy.transform.position);
	}

	[Fact]
	public void MenuPiecesFollowThePointerAndHintsShowTheTarget()
	{
		GameObject hintSample = Host.Prefab("Hint");
		// Tagged before Play so each hint made from it can be found with FindWithTag.
		hintSample.tag = "hint";
		GameObject menu = null, piece = null, hat = null;
		Play(() =>
		{
			menu = Obj("Menu", -4, -3, Blank(1, 1), true);
			menu.AddComponent<DragOnMenu2>().thing = piece = Obj("Piece", -4, -3);
			hat = Obj("Hat", 4, -3, Blank(1, 1), true);
			// Setting the parent keeps the world position, so the hat stays at (4, -3) under the
			// tray.
			hat.transform.parent = Obj("Tray", 3, -3).transform;
			hat.AddComponent<Drag>();
			ShowHint showHint = hat.AddComponent<ShowHint>();
			showHint.manualTarget = Target(4, 3);
			showHint.HintSample = hintSample;
		});
		Assert.False(hat.GetComponent<Drag>().checkThingInAction());
		Host.PointAt(new Vector3(-4, -3, 0));
		Host.Press();
		Host.Frame();
		Host.PointAt(new Vector3(0, 0, 0));
		Host.Frame();
		Assert.Equal(new Vector3(0, 0, 0), piece.transform.position);
		Host.Release();
		Host.Run(1);
		Assert.True(Vector3.Distance(piece.transform.position, menu.transform.position) < 2);

		Host.PointAt(new Vector3(4, -3, 0));
		Host.Press();
		Host.Frame();
		Assert.Equal(new Vector3(4, 3, 0), GameObject.FindWithTag("hint").transform.position);
		Host.Release();
		Host.Frame();
		Assert.Null(GameObject.FindWithTag("hint"));
		Host.Run(1);
		// Releases at y 2.5, which is inside the target box at (4, 3) since it spans y 2 to 4.
		Host.Drag(new Vector3(4, -3, 0), new Vector3(4, 2.5f, 0), 10);
		Assert.Null(GameObject.FindWithTag("hint"));
		Assert.Null(hat.GetComponent<ShowHint>());
		Assert.True(hat.GetComponent<Drag>().checkThingInAction());
		// SelfD is called directly and is expected to put the hat back at its start point.
		hat.GetComponent<Drag>().SelfD();
		Assert.Equal(new Vector3(4, -3, 0), hat.transform.position);
	}
}
