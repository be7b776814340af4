/*
 * Checks ButtonDressUp: taps that fly outfits onto a doll in turn, and end buttons whose menus
 * appear only once TestConnect reports a connection. DressButton builds each button with a child
 * shadow, so the tests can also check that a tapped button grows and that it goes back to its size
 * and place when another button is tapped.
 */
using UnityEngine;
using Xunit;

public class DressUpTests : GameTest
{
	/// <summary>
	/// Places a tappable button at (x, -3) with a Shadow child half a unit below it. The same empty
	/// array serves as both thing2Show and thing2Hide.
	/// </summary>
	static ButtonDressUp DressButton(float x, GameObject effect, SpriteRenderer target, params Sprite[] dresses)
	{
		GameObject button = Obj("Dress", x, -3, Blank(1, 1), true);
		Obj("Shadow", x, -3.5f).transform.parent = button.transform;
		ButtonDressUp dressUp = button.AddComponent<ButtonDressUp>();
		dressUp.effecttemp = effect;
		dressUp.dressTarget = target;
		dressUp.dresses = dresses;
		dressUp.thing2Show = dressUp.thing2Hide = new SpriteRenderer[0];
		return dressUp;
	}

	[Fact]
	public void EachTapFliesTheNextOutfitToTheTarget()
	{
		Sprite gown = Blank(1, 1), skirt = Blank(1, 1), crown = Blank(1, 1), boots = Blank(1, 1);
		GameObject effect = Host.Prefab("Sparkle");
		effect.AddComponent<SpriteRenderer>();
		ButtonDressUp dresses = null, shoes = null;
		SpriteRenderer doll = null, head = null;
		Play(() =>
		{
			doll = Obj("Doll", 0, 3, Blank(1, 1)).GetComponent<SpriteRenderer>();
			head = Obj("Head", 0, 4, Blank(1, 1)).GetComponent<SpriteRenderer>();
			dresses = DressButton(-3, effect, doll, gown, skirt);
			dresses.dressTargetAddOn = head;
			// The add-on index follows the outfit index. The first tap gives the gown and null,
			// the second gives the skirt and the crown, and the third wraps back to the gown.
			dresses.dressesAddOn = new Sprite[] { null, crown };
			dresses.sound = Clip("Swish", 0.5f);
			shoes = DressButton(3, effect, doll, boots);
		});
		Host.Tap(new Vector3(-3, -3, 0));
		// Each check waits Run(1.1f) after the tap, so the outfit has landed before the sprite is
		// read.
		Host.Run(1.1f);
		Assert.Same(gown, doll.sprite);
		Assert.True(dresses.transform.localScale.x > 1);
		Host.Tap(new Vector3(-3, -3, 0));
		Host.Run(1.1f);
		Assert.Same(skirt, doll.sprite);
		Assert.Same(crown, head.sprite);
		Host.Tap(new Vector3(-3, -3, 0));
		Host.Run(1.1f);
		Assert.Same(gown, doll.sprite);
		// Three taps on the dresses button, and the shoes button has no sound, so exactly three
		// plays of Swish are logged.
		Assert.Equal(3, Host.Log.FindAll(l => l == "PlayClipAtPoint Swish").Count);

		Host.Tap(new Vector3(3, -3, 0));
		Host.Run(1.1f);
		Assert.Same(boots, doll.sprite);
		Assert.Equal(Vector3.one, dresses.transform.localScale);
		Assert.Equal(new Vector3(-3, -3, 0), dresses.transform.position);
	}

	[Fact]
	public void TheEndButtonShowsTheMenusOnlyWhenConnected()
	{
		// A static that GameTest does not reset, so it is set here before the scene is built.
		MyAdsManager.BannerShown = true;
		GameObject effect = Host.Prefab("Sparkle");
		effect.AddComponent<SpriteRenderer>();
		GameObject menu1 = null, menu2 = null;
		TestConnect connect = null;
		FullScreen camera = null;
		Play(() =>
		{
			GameObject ads = Obj("LoadAdsApp", 0, 8);
			connect = ads.AddComponent<TestConnect>();
			ads.AddComponent<LoadXmlImage>();
			camera = Obj("CameraP", 0, 9).AddComponent<FullScreen>();
			menu1 = Obj("Menu1", 0, -6);
			menu2 = Obj("Menu2", 0, -7);
			menu1.SetActive(false);
			menu2.SetActive(false);
			SpriteRenderer doll = Obj("Doll", 0, 3, Blank(1, 1)).GetComponent<SpriteRenderer>();
			foreach (ButtonDressUp end in new[] { DressButton(-3, effect, doll, Blank(1, 1)), DressButton(3, effect, doll, Blank(1, 1)) })
			{
				end.isEnd = true;
				end.menu1 = menu1;
				end.menu2 = menu2;
			}
		});
		// While Connected is false, a tap on an end button must leave the menus hidden and the
		// banner shown.
		Host.Tap(new Vector3(-3, -3, 0));
		Assert.False(menu1.activeSelf);
		Assert.True(MyAdsManager.BannerShown);
		connect.Connected = true;
		Host.Tap(new Vector3(3, -3, 0));
		Assert.True(menu1.activeSelf);
		Assert.True(menu2.activeSelf);
		Assert.False(MyAdsManager.BannerShown);
		Assert.False(camera.EnableBanner);
	}
}
