/*
 * Drives the splash scene with mouse, click, key and wait commands and checks what the program
 * draws, prints and loads. The tests cover the window and label text for a chosen flyland index,
 * the theme volume rising and fading, loading a flyland by index, quitting, and how the tank, flag
 * and camera move. The second argument to Begin picks the flyland index.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SplashTests : Game
{
	/// <summary>
	/// The theme's level is the volume of the AudioSource on Splash Camera.
	/// </summary>
	static float Theme => Get<AudioSource>("Splash Camera").volume;

	[Fact]
	public void T1_SplashWindowNamesTheFlylandAndRampsTheTheme()
	{
		Begin("Splash", 2);
		Assert.EndsWith("on the flyland named Horse Trail", Drawn("Window:").Single());
		Assert.StartsWith("Label: HORSE TRAIL:", Drawn("Label:").Single());
		Assert.Contains("Clip themesong starts on Splash Camera", Printed.ToString());
		// The volume starts just above zero and reaches 0.25 after 51 waits.
		Assert.InRange(Theme, 0.001f, 0.01f);
		Do("wait 51");
		Assert.Equal(0.25f, Theme);
	}

	[Fact]
	public void T1_LockedIndexShowsThePurchaseText()
	{
		Begin("Splash", 25);
		Assert.EndsWith("flyland named Locked", Drawn("Window:").Single());
		Assert.Equal("Label: LOCKED:  Purchase the key for this group of flylands separately.", Drawn("Label:").Single());
	}

	[Fact]
	public void T2_StoryOpensWithThreePanesFadesTheThemeAndClosesOnRightClick()
	{
		Begin("Splash");
		// The point (80, 565) is where the story button is clicked.
		Do("wait 50", "mouse 80 565", "click left", "wait 60");
		Assert.StartsWith("Window: The story is in three blocks.", Drawn("Window:").Single());
		string[] panes = Drawn("TextArea:");
		Assert.Equal(3, panes.Length);
		Assert.EndsWith("CONTINUED BELOW", panes[0]);
		Assert.StartsWith("TextArea: CONTINUED FROM ABOVE:", panes[1]);
		Assert.StartsWith("TextArea: CONTINUED FROM ABOVE:", panes[2]);
		// The theme is silent while the story is open, and it returns to 0.25 once a right click
		// closes the story.
		Assert.Equal(0f, Theme);
		Do("click right", "wait 60");
		Assert.Contains("Try to rescue the Utopians", Drawn("Window:").Single());
		Assert.Equal(0.25f, Theme);
	}

	[Fact]
	public void T3_GoLoadsTheFlylandByIndex()
	{
		Begin("Splash", 3);
		// The point (400, 565) is the Go button, which loads the flyland with the chosen index.
		Do("mouse 400 565", "click left");
		Assert.Contains("LoadLevel 3", Printed.ToString());
		Assert.Equal("3", Application.loadedLevelName);
		Assert.NotNull(Find("Flier"));
	}

	[Fact]
	public void T3_LockedIndexLoadsNothing()
	{
		Begin("Splash", 20);
		// Index 20 is locked, so Go leaves the Splash scene loaded.
		Do("mouse 400 565", "click left", "wait 1");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Contains("flyland named Locked", Drawn("Window:").Single());
	}

	/// <summary>
	/// The escape rows need only one command, so their second command is empty.
	/// </summary>
	[Theory]
	[InlineData("Splash", "mouse 740 565", "click left")]
	[InlineData("Splash", "key escape", "")]
	[InlineData("0", "key escape", "")]
	[InlineData("Greed", "key escape", "")]
	public void T4_QuitButtonAndEscapeEndTheProgram(string scene, string first, string second)
	{
		Begin(scene);
		Do(first, second);
		Assert.True(Engine.Quitting);
		Assert.Contains("Quit", Printed.ToString());
	}

	[Fact]
	public void T5_TankFlagAndCameraMoveAtTheirSpeeds()
	{
		Begin("Splash");
		Transform tank = Find("Tank").transform;
		Assert.InRange(tank.eulerAngles.y, 179.9f, 180.1f);
		Assert.Contains("Clip TankHum starts on Tank", Printed.ToString());
		GameObject explosion = Find("Small explosion(Clone)");
		Assert.Same(tank, explosion.transform.parent);
		Assert.Equal(tank.position, explosion.transform.position);
		Assert.True(explosion.particleEmitter.emit);
		Vector3 flag = Find("Flag").transform.position;
		Do("wait 50");
		// After 50 waits the tank's z is 25 - 5 * 1.02 = 19.9, while the flag rises 1.2 and moves
		// forward 1.2.
		Assert.Equal(25 - 5 * 1.02f, tank.position.z, 1);
		Assert.Equal(-1.9f, tank.position.y, 1);
		Assert.Equal(1.2f, Find("Flag").transform.position.y - flag.y, 2);
		Assert.Equal(1.2f, Find("Flag").transform.position.z - flag.z, 2);
		// The camera's z is 10 * 1.02 = 10.2.
		Assert.Equal(10 * 1.02f, Find("Splash Camera").transform.position.z, 2);
	}
}
