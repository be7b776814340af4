/*
 * Checks the components that open store pages or quit. Host records each opened address in
 * OpenedURLs and each quit request in QuitAsked, so taps can be checked without leaving the app.
 * The theory covers when a promotion shows, depending on the connection state and the app id.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LinkTests : GameTest
{
	[Fact]
	public void LinksOpenTheirPagesAndQuitButtonsQuit()
	{
		// The pictures and addresses share indices, so IndexOf on whichever sprite is showing
		// gives the address a tap should open.
		Sprite[] pics = Enumerable.Range(0, 5).Select(i => Blank(1, 1)).ToArray();
		string[] urls = Enumerable.Range(0, 5).Select(i => "market://details?id=app" + i).ToArray();
		SpriteRenderer slides = null, slider = null;
		Play(() =>
		{
			Obj("More", -4, 3, Blank(1, 1), true).AddComponent<OpenUrl>();
			GameObject slideShow = Obj("Slides", 0, 3, Blank(1, 1), true);
			ImageSlides imageSlides = slideShow.AddComponent<ImageSlides>();
			imageSlides.pics = pics;
			imageSlides.url = urls;
			slides = slideShow.GetComponent<SpriteRenderer>();
			GameObject sliderShow = Obj("Slider", 4, 3, Blank(1, 1), true);
			SliderScripts sliderScripts = sliderShow.AddComponent<SliderScripts>();
			sliderScripts.img = pics.Take(2).ToArray();
			sliderScripts.link = urls.Take(2).ToArray();
			slider = sliderShow.GetComponent<SpriteRenderer>();
			Obj("Exit", -4, -3, Blank(1, 1), true).AddComponent<ExitClick>();
			Obj("Quit", 4, -3, Blank(1, 1), true).AddComponent<QuitButton>();
		});
		Host.Tap(new Vector3(-4, 3, 0));
		Assert.Equal(GameManager.myURL, Host.OpenedURLs.Last());

		Sprite first = slides.sprite, firstOfSlider = slider.sprite;
		Host.PressKey(KeyCode.Escape);
		// Pressing Escape is expected to change the picture on both the slideshow and the slider.
		Assert.NotSame(first, slides.sprite);
		Assert.NotSame(firstOfSlider, slider.sprite);
		Host.Tap(new Vector3(0, 3, 0));
		Assert.Equal(urls[System.Array.IndexOf(pics, slides.sprite)], Host.OpenedURLs.Last());
		Host.Tap(new Vector3(4, 3, 0));
		Assert.Equal(urls[System.Array.IndexOf(pics, slider.sprite)], Host.OpenedURLs.Last());

		Host.Tap(new Vector3(-4, -3, 0));
		Assert.True(Host.QuitAsked);
		// The flag is cleared between the two taps so the Quit button has to set it again on its
		// own.
		Host.QuitAsked = false;
		Host.Tap(new Vector3(4, -3, 0));
		Assert.True(Host.QuitAsked);

		Sprite only = Blank(1, 1);
		// A slider with a single image runs on a worker task with a five-second limit, so a slider
		// stuck on one picture fails the test instead of hanging it. The only sprite must stay in
		// place.
		Assert.True(System.Threading.Tasks.Task.Run(() => Play(() =>
		{
			SliderScripts one = Obj("One", 0, 0, Blank(1, 1), true).AddComponent<SliderScripts>();
			one.img = new[] { only };
			one.link = urls.Take(1).ToArray();
		}, "One")).Wait(5000));
		Assert.Same(only, GameObject.Find("One").GetComponent<SpriteRenderer>().sprite);
	}

	[Theory]
	[InlineData(true, "app.first", true)]
	[InlineData(true, "", false)]
	[InlineData(false, "app.first", false)]
	public void PromotionShowsOnlyWhenConnectedWithAnApp(bool connected, string id, bool shown)
	{
		Sprite promotion = Blank(2, 2);
		GameObject first = null, end = null;
		Play(() =>
		{
			GameObject ads = Obj("LoadAdsApp", 0, 8);
			ads.AddComponent<TestConnect>().Connected = connected;
			LoadXmlImage load = ads.AddComponent<LoadXmlImage>();
			load.mySprite = promotion;
			load.GooglePlayId = id;
			first = Obj("First", 0, 0, Blank(1, 1), true);
			XmlImage image = first.AddComponent<XmlImage>();
			image.isFirst = true;
			image.myXmlImage = first.GetComponent<SpriteRenderer>();
			end = Obj("End", 0, 4, Blank(1, 1), true);
			end.AddComponent<XmlImage>().myXmlImage = end.GetComponent<SpriteRenderer>();
		});
		// End is always hidden; First shows only for a connected run with a non-empty id, and
		// tapping it opens that id's page and destroys First.
		Assert.False(end.activeSelf);
		Assert.Equal(shown, first.activeSelf);
		if (!shown) return;
		Assert.Same(promotion, first.GetComponent<SpriteRenderer>().sprite);
		Host.Tap(new Vector3(0, 0, 0));
		Assert.Equal("market://details?id=app.first", Host.OpenedURLs.Last());
		Assert.Null(GameObject.Find("First"));
	}
}
