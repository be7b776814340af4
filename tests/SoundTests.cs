/*
 * Checks the GameManager music and cheers, the sound toggle, and the small sound add-ons. The
 * timing tests are measured against the clip lengths given to Clip, such as 1 second for the bell
 * and 2 for the cheer. Played clips are checked through Host.Log entries, and the mute state
 * through AudioListener.volume and the saved Sound pref.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	[Fact]
	public void SoundButtonTurnsAllSoundOffAndTheManagerPlaysMusicAndCheers()
	{
		Sprite on = Blank(1, 1), off = Blank(1, 1);
		AudioClip song = Clip("song", 60), cheer = Clip("cheer", 2);
		GameManager manager = null;
		SpriteRenderer button = null;
		SoundPlayAddon balloon = null;
		Play(() =>
		{
			GameObject m = Obj("GameManager", 0, 8);
			m.AddComponent<AudioSource>();
			manager = m.AddComponent<GameManager>();
			manager.backMusic = new[] { Clip("theme", 60), song };
			manager.Au_good = new[] { cheer };
			manager.Au_bad = new AudioClip[0];
			GameObject b = Obj("Sound", 4, 4, Blank(1, 1), true);
			b.AddComponent<SoundButtonScript>().next = new[] { on, off };
			button = b.GetComponent<SpriteRenderer>();
			balloon = Obj("Balloon", -4, -4).AddComponent<SoundPlayAddon>();
			balloon.mode = SoundPlayAddon.PLAYMODE.GOOD;
			balloon.playOnStart = false;
			balloon.playOnDel = true;
		});
		Assert.Equal(1, AudioListener.volume);
		Assert.Same(on, button.sprite);
		// changeBackGround picks an entry of backMusic by index, so 1 selects song and starts it
		// playing.
		manager.changeBackGround(1);
		Assert.Same(song, manager.audio.clip);
		Assert.True(manager.audio.isPlaying);
		// The balloon has playOnDel set and GOOD mode, so destroying it plays the only good clip;
		// getSoundLength then reports that clip's 2 seconds.
		Object.Destroy(balloon.gameObject);
		Host.Frame();
		Assert.Equal("PlayClipAtPoint cheer", Host.Log.Last());
		Assert.Equal(2, GameManager.getSoundLength(), 3);

		Host.Tap(new Vector3(4, 4, 0));
		// The toggle mutes the listener, swaps to the off sprite and saves Sound as 1.
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(off, button.sprite);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Application.Quit();
		Host.PrefsFolder = Host.PrefsFolder;
		AudioListener.volume = 1;
		Host.LoadScene("Play1");
		Host.Frame();
		// After quitting, reloading the prefs and forcing the volume back to 1, the next scene
		// load restores the mute and the off sprite.
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(off, button.sprite);
	}

	[Fact]
	public void SoundAddOnsPlayWithTheirAnimationAndOnlyWhenAsked()
	{
		Sprite[] mouths = { Blank(1, 1), Blank(1, 1) };
		SoundPlayAddon bell = null;
		Animator ringing = null;
		SoundSay girl = null;
		SoundItem car = null;
		AudioSource hello = null;
		Play(() =>
		{
			bell = Obj("Bell", -4, 0, Blank(1, 1), true).AddComponent<SoundPlayAddon>();
			bell.audio.clip = Clip("bell", 1);
			bell.playOnStart = false;
			bell.playOnTouch = bell.play1Time = bell.makeAnimation = true;
			bell.ani2Control = ringing = Obj("Ringing", -4, 2).AddComponent<Animator>();
			GameObject g = Obj("Girl", 4, 0, Blank(1, 1));
			g.AddComponent<AudioSource>();
			g.AddComponent<Animator>();
			girl = g.AddComponent<SoundSay>();
			girl.sayThings = new[] { Clip("line", 1) };
			girl.saySprites = mouths;
			car = Obj("Car", 0, -4).AddComponent<SoundItem>();
			car.audio.clip = Clip("engine", 10);
			hello = Obj("Intro", 0, 6).AddComponent<AudioSource>();
			hello.clip = Clip("hello", 3);
			hello.gameObject.AddComponent<intro>();
			Obj("Click", 0, -7, Blank(1, 1), true).AddComponent<PlaySoundOnClick>().sound = Clip("click", 1);
		});
		Host.Tap(new Vector3(-4, 0, 0));
		Assert.True(bell.audio.isPlaying);
		// The first tap plays the bell and sets stage 1, which goes back to 0 once the one-second
		// clip is over. A second tap plays nothing, because play1Time is set.
		Assert.Equal(1, ringing.GetInteger("stage"));
		Host.Run(1.1f);
		Assert.Equal(0, ringing.GetInteger("stage"));
		Host.Tap(new Vector3(-4, 0, 0));
		Assert.False(bell.audio.isPlaying);
		Assert.False(hello.isPlaying);
		Host.Run(0.5f);
		// The intro clip is not playing yet at this point, and starts within the next half second.
		Assert.True(hello.isPlaying);

		girl.Say();
		Assert.True(girl.isSay());
		Assert.Equal(1, girl.GetComponent<Animator>().GetInteger("stage"));
		Host.Run(0.5f);
		// A second Say made half a second in does not restart the line: 1.1 seconds after the
		// first Say the one-second clip has ended and the stage is back to 0.
		girl.Say();
		Host.Run(0.6f);
		Assert.False(girl.isSay());
		Assert.False(girl.audio.isPlaying);
		Assert.Equal(0, girl.GetComponent<Animator>().GetInteger("stage"));
		girl.DoSay01();
		girl.DoSay01();
		// Two DoSay01 calls leave the second mouth sprite showing.
		Assert.Same(mouths[1], girl.GetComponent<SpriteRenderer>().sprite);

		Host.Frame();
		Assert.False(car.audio.isPlaying);
		car.transform.position = new Vector3(1, -4, 0);
		Host.Frame();
		// The car sounds only in the frame it has moved, and it is silent again on the next still
		// frame.
		Assert.True(car.audio.isPlaying);
		Host.Frame();
		Assert.False(car.audio.isPlaying);

		Host.Tap(new Vector3(0, -7, 0));
		Assert.Contains("PlayClipAtPoint click", Host.Log);
	}
}
