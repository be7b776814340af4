/*
 * Registers scenes with Host.AddScene as setup lambdas, loads them by name, and follows progress
 * through Application.loadedLevelName and PlayerPrefs. The first test times a menu tap through the
 * loading bar to the next level; the second saves the highest unlocked level and reads it back in
 * a new run.
 */
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
	[Fact]
	public void TapGoesThroughTheLoadingScreenToTheNextLevel()
	{
		GameObject win = Host.Prefab("Win");
		win.tag = "win";
		GameObject checker = null;
		Host.AddScene("Menu", () =>
		{
			nextScene play = Obj("Play", 0, 0, Blank(1, 1), true).AddComponent<nextScene>();
			play.nameLever = "Play1";
			play.autoPlay = false;
			play.useLoad = true;
			play.thing2Destroy = new GameObject[0];
			GameObject next = Obj("Next", -3, -3);
			next.AddComponent<NextButton>().winEffect = win;
			checker = Obj("Checker", -3, -3);
			checker.transform.parent = next.transform;
		});
		Host.AddScene("Loading", () => Obj("Bar", 0, 0, Blank(2, 7, 0)).AddComponent<LoadingScript>());
		Host.AddScene("Play1", () => { });
		Host.LoadScene("Menu");
		Host.Frame();
		// The checker under Next is expected inactive after the first frame, and turning it back
		// on yields exactly one win effect within half a second.
		Assert.False(checker.activeSelf);
		checker.SetActive(true);
		Host.Run(0.5f);
		Assert.Single(GameObject.FindGameObjectsWithTag("win"));

		Host.Tap(new Vector3(0, 0, 0));
		Host.Run(0.5f);
		// Timeline after the tap: the button has grown by 0.5 seconds, the Loading scene is up by
		// 1.1, the bar's sprite is 30 high 3.05 seconds later, and Play1 is loaded 4 seconds after
		// that.
		Assert.True(GameObject.Find("Play").transform.localScale.x > 1);
		Host.Run(0.6f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.Run(3.05f);
		Assert.Equal(30, GameObject.Find("Bar").GetComponent<SpriteRenderer>().sprite.textureRect.height, 1);
		Host.Run(4);
		Assert.Equal("Play1", Application.loadedLevelName);
	}

	[Fact]
	public void TheHighestUnlockedLevelIsSavedAndOpensItsButtons()
	{
		Host.AddScene("Map", () =>
		{
			Obj("Unlock3", -3, 0, Blank(1, 1), true).AddComponent<UpdateLevel>().LevelToUnlock = 3;
			Obj("Unlock2", 3, 0, Blank(1, 1), true).AddComponent<UpdateLevel>().LevelToUnlock = 2;
		});
		Host.AddScene("Levels", () =>
		{
			for (int level = 3; level <= 4; level++)
			{
				GameObject button = Obj("Level" + level, 2 * level, 3, Blank(1, 1), true);
				Obj("Star", 2 * level, 3, Blank(0.5f, 0.5f)).transform.parent = button.transform;
				button.AddComponent<LoadLevelChoose>().myLevel = level;
			}
		});
		Host.LoadScene("Map");
		Host.Frame();
		Host.Tap(new Vector3(-3, 0, 0));
		Host.Tap(new Vector3(3, 0, 0));
		// Unlocking 3 and then 2 still saves 3, so a lower level never overwrites a higher one.
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));

		// A new run reads the saved file.
		Host.PrefsFolder = Host.PrefsFolder;
		Host.LoadScene("Levels");
		Host.Frame();
		GameObject open = GameObject.Find("Level3"), locked = GameObject.Find("Level4");
		// Level 3 is enabled and white, while level 4 is disabled and grey, and so is its child
		// star.
		Assert.True(open.collider2D.enabled);
		Assert.Equal(Color.white, open.GetComponent<SpriteRenderer>().color);
		Assert.False(locked.collider2D.enabled);
		Assert.Equal(Color.gray, locked.GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.gray, locked.transform.GetChild(0).GetComponent<SpriteRenderer>().color);
	}
}
