/*
 * Checks the effect scripts and a few tap scripts on scenes built through Play. Effects that start
 * on their own are read after the first frame. Those set to play on a click are started by
 * Host.Tap, and all of them are checked again once their one-second time has passed. The last test
 * builds the same face in two scenes to compare the eye script's behaviour in each.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	[Fact]
	public void EffectsMoveRotateScaleAndShakeTheirObjects()
	{
		Sprite[] looks = { Blank(1, 1), Blank(1, 1) };
		MoveEffect bird = null;
		GameObject wheel = null, balloon = null, bush = null, sign = null, flower = null;
		Play(() =>
		{
			bird = Obj("Bird", 1, 0, Blank(1, 1), true).AddComponent<MoveEffect>();
			bird.gameObject.AddComponent<Drag>();
			// The bird starts 3 below (1, 0) and is expected to move back up over 1, so after the
			// first frame it is still lower than -2.9.
			bird.startOffsetPos = new Vector3(0, -3, 0);
			bird.time = 1;
			RotationEffect rotation = (wheel = Obj("Wheel", -4, 3, Blank(1, 1), true)).AddComponent<RotationEffect>();
			rotation.playOnStart = false;
			rotation.playOnClick = true;
			rotation.targetRotation = new Vector3(0, 0, 90);
			rotation.time = 1;
			ScaleEffect scale = (balloon = Obj("Balloon", 4, 3)).AddComponent<ScaleEffect>();
			scale.targetScale = new Vector3(2, 2, 1);
			scale.time = 1;
			ShakeEffect shake = (bush = Obj("Bush", 4, -3, Blank(1, 1), true)).AddComponent<ShakeEffect>();
			shake.useOnStart = false;
			shake.useOnClick = true;
			shake.amount = new Vector3(1, 1, 0);
			setLayer layer = (sign = Obj("Sign", 0, 6, Blank(1, 1))).AddComponent<setLayer>();
			layer.LayerSort = 7;
			layer.LayerName = "Effect";
			(flower = Obj("Flower", 0, 7, Blank(1, 1))).AddComponent<RandomSpawn>().s = looks;
			// 1.41 in the logged line is the length of (1, 1, 0), the square root of 2 rounded.
			Obj("Test", 0, 8).AddComponent<TestVector>();
		});
		Assert.True(bird.transform.position.y < -2.9f);
		Assert.Equal(7, sign.renderer.sortingOrder);
		Assert.Equal("Effect", sign.renderer.sortingLayerName);
		Assert.Contains(flower.GetComponent<SpriteRenderer>().sprite, looks);
		Assert.Contains(Host.Log, l => l.StartsWith("(1.0, 1.0, 0.0), mai:1.41"));
		Host.Tap(new Vector3(-4, 3, 0));
		Host.Tap(new Vector3(4, -3, 0));
		// 0.3 plus the later 0.8 makes 1.1, just past the effects' time of 1. The shaken bush must
		// be away from (4, -3) partway through and exactly back at the end.
		Host.Run(0.3f);
		Assert.NotEqual(new Vector3(4, -3, 0), bush.transform.position);
		Host.Run(0.8f);
		Assert.Equal(new Vector3(1, 0, 0), bird.transform.position);
		Assert.Equal(90, wheel.transform.rotation.eulerAngles.z, 1);
		Assert.Equal(new Vector3(2, 2, 1), balloon.transform.localScale);
		Assert.Equal(new Vector3(4, -3, 0), bush.transform.position);

		// Dragging the bird away and waiting should return it to (1, 0).
		Host.Drag(new Vector3(1, 0, 0), new Vector3(3, 0, 0), 5);
		Host.Run(1);
		Assert.Equal(new Vector3(1, 0, 0), bird.transform.position);
	}

	[Fact]
	public void TapsChangeShowHideAndRemoveThingsOnce()
	{
		Sprite opened = Blank(1, 1);
		GameObject box = null, gui = null, hint = null, rubbish = null;
		Play(() =>
		{
			TouchItem item = (box = Obj("Box", -4, 0, Blank(1, 1), true)).AddComponent<TouchItem>();
			item.useNewSprite = item.useNewScale = true;
			item.newSprite = opened;
			item.newScale = new Vector3(2, 2, 1);
			gui = Obj("GUI", 0, 8);
			gui.SetActive(false);
			Obj("Show", 0, 0, Blank(1, 1), true).AddComponent<GUIactive>().myGUI = gui;
			GUIactive hide = Obj("Hide", 2, 0, Blank(1, 1), true).AddComponent<GUIactive>();
			hide.myGUI = gui;
			hide.mode = GUIactive.MODE.HIDE;
			Hint1time once = Obj("Hand", 0, 6).AddComponent<Hint1time>();
			once.myMode = Hint1time.DelMode.DelWhenTouchScreen;
			once.MyHint = hint = Obj("Hint", 0, 7);
			rubbish = Obj("Rubbish", 0, -8);
			Obj("Bin", 4, 0, Blank(1, 1), true).AddComponent<ExitOnClick>().thing2Del = rubbish;
		});
		Host.Tap(new Vector3(-4, 0, 0));
		Assert.False(hint.activeSelf);
		Assert.Null(GameObject.Find("Hand").GetComponent<Hint1time>());
		Assert.Same(opened, box.GetComponent<SpriteRenderer>().sprite);
		// Raising newScale after the first tap and tapping again shows that the change is applied
		// only once, since the scale stays (2, 2, 1).
		box.GetComponent<TouchItem>().newScale = new Vector3(3, 3, 1);
		Host.Tap(new Vector3(-4, 0, 0));
		Assert.Equal(new Vector3(2, 2, 1), box.transform.localScale);

		Host.Tap(new Vector3(0, 0, 0));
		Assert.True(gui.activeSelf);
		Host.Tap(new Vector3(2, 0, 0));
		Assert.False(gui.activeSelf);
		Host.Tap(new Vector3(4, 0, 0));
		Assert.Null(GameObject.Find("Rubbish"));
		// Holds because the engine's == counts a destroyed object as null, even though the
		// variable still holds the reference.
		Assert.True(rubbish == null);
	}

	[Fact]
	public void EyesFollowThePointerButRestInPlay3()
	{
		System.Action face = () =>
		{
			GameObject head = Obj("Head", 2, -1.5f);
			GameObject eye = Obj("Eye", 2.3f, -1.3f);
			eye.transform.parent = head.transform;
			eye.AddComponent<EyeController>();
		};
		Host.AddScene("Play3", face);
		// The pointer is placed before Play, so the first frame already sees it. The eye starts at
		// local (0.3, 0.2), that is (2.3 - 2, -1.3 + 1.5), and in Play2 it moves 0.03 toward the
		// pointer on x.
		Host.PointAt(new Vector3(5.3f, -1.3f, 0));
		Play(face, "Play2");
		Assert.Equal(new Vector3(0.33f, 0.2f, 0), GameObject.Find("Eye").transform.localPosition);
		// In Play3 the eye keeps its start offset and its EyeController is removed.
		Host.LoadScene("Play3");
		Host.Frame();
		Assert.Equal(new Vector3(0.3f, 0.2f, 0), GameObject.Find("Eye").transform.localPosition);
		Assert.Null(GameObject.Find("Eye").GetComponent<EyeController>());
	}
}
