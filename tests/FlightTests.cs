/*
 * Flight, the heads-up display and the portal calls are checked end to end. Each test starts a
 * level, drives pointer, wheel, key and click commands through Do, and reads the flier's private
 * fields, its blackout colour, audio sources, drawn GUI lines and the printed log. The flier's
 * static flags, such as svecEnemyForce, sbooGotcha and sintWater, are set directly to trigger
 * effects without a scene cause. Hurt, the blackout colour's alpha, serves as the measure of
 * damage throughout.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests : Game
{
	/// <summary>
	/// These helpers read the flier's private fields by name. Hurt is the alpha of pclrBlackout,
	/// which the crash tests use as the damage dealt.
	/// </summary>
	static sctFly Fly => Get<sctFly>("Flier");
	static float Speed => Field<float>(Fly, "pfltSpeed");
	static float Hurt => Field<Color>(Fly, "pclrBlackout").a;
	static AudioSource Music => Get<AudioSource>("Blackout");

	// An object named so, a few units ahead of the flier, that it flies into; frames run until it does.
	static void Ahead(string name)
	{
		// Clearing sstrFlierHurtBy lets the loop stop on the first frame that reports a crash. If
		// no crash comes within 10 frames, the loop ends and the test's asserts fail.
		GameObject gob = GameObject.CreatePrimitive(PrimitiveType.Cube);
		gob.name = name;
		gob.transform.position = Flier.position + Flier.forward * 2;
		sctGUI.sstrFlierHurtBy = string.Empty;
		for (int i = 0; i < 10 && sctGUI.sstrFlierHurtBy == string.Empty; i++) Do("wait 1");
	}

	// A middle click, and a second within half a second; the first comes half a second in.
	static void Toggle() => Do("wait 30", "click middle", "wait 10", "click middle", "wait 1");

	static void SetSpeed(float speed)
	{
		// Setting both the speed and its target keeps the easing from changing the speed before
		// the crash or splash that the test measures.
		SetField(Fly, "pfltSpeed", speed);
		SetField(Fly, "pfltSpeedTarget", speed);
	}

	[Fact]
	public void F1_PointerOffsetTurnsTheFlierAsItFliesAndTheWindFollowsTheSpeed()
	{
		Begin("1");
		Vector3 start = Flier.position;
		// A pointer at x 500, against the centre x of 400 that the other moves use, turns the
		// flier to a yaw of 10 in 50 frames while the pitch stays 0. The expected distance is 32 ×
		// 0.02 × 50 = 32 units.
		Do("mouse 500 300", "wait 50");
		Assert.Equal(10f, Flier.eulerAngles.y, 0);
		Assert.Equal(0f, Flier.eulerAngles.x, 1);
		Assert.Equal(32 * 0.02f * 50, Vector3.Distance(start, Flier.position), 1);
		Do("mouse 400 600", "wait 300");
		// Holding the pointer at the bottom or top edge pitches the flier to 275 or 85 degrees,
		// that is ±85, and the roll stays 0.
		Assert.Equal(275f, Flier.eulerAngles.x, 1);
		Assert.Equal(0f, Flier.eulerAngles.z, 1);
		Do("mouse 400 0", "wait 600");
		Assert.Equal(85f, Flier.eulerAngles.x, 1);
		AudioSource wind = Get<AudioSource>("Flier");
		Assert.Equal("FlyWind", wind.clip.name);
		Assert.True(wind.loop);
		// The wind volume follows the speed: 32 / 200 = 0.16.
		Assert.Equal(32 / 200f, wind.volume);
	}

	[Fact]
	public void F2_HeadsUpDisplayShowsInLevel0AndADoubleMiddleClickToggles()
	{
		Begin("0");
		// Level 0 starts with five windows, including the info label that the regex matches. The
		// heading strip is 64 characters long, with '0' at index 32.
		Assert.Equal(5, Drawn("Window:").Length);
		Assert.Contains("Button: No Help", Drawn("Button:"));
		string info = Drawn("Label:").Single(l => l.Contains("degrees to Center"));
		Assert.Matches(@"Speed 128 Distance 40\d Position \(0\.0, 60\.0, -399\.\d\)$", info);
		Assert.Equal('0', sctFly.sstrHeading[32]);
		Assert.Equal(64, sctFly.sstrHeading.Length);
		Flier.eulerAngles = new Vector3(0, 139.5f, 0);
		Do("wait 1");
		// At a yaw of 139.5, the three characters starting at index 31 read "220".
		Assert.Equal("220", sctFly.sstrHeading.Substring(31, 3));
		Begin("1");
		Do("wait 5");
		// Level 1 draws no windows.
		Assert.Empty(Drawn("Window:"));
		Begin("0");
		Toggle();
		Assert.Empty(Drawn("Window:"));
		// A double click hides the display but keeps the target speed at 32.
		Assert.Equal(32f, Field<float>(Fly, "pfltSpeedTarget"));
		// A middle click held for a few frames is one click.
		Do("wait 30");
		Input.Press(KeyCode.Mouse2);
		Do("wait 5");
		Input.Release(KeyCode.Mouse2);
		Do("wait 1");
		Assert.Empty(Drawn("Window:"));
		// A press held for 5 frames counts as a single click: the display stays hidden and the
		// target speed drops to 0.
		Assert.Equal(0f, Field<float>(Fly, "pfltSpeedTarget"));
	}

	[Fact]
	public void F3_WheelNotchesStepTheTargetAndTheSpeedEasesToIt()
	{
		Begin("1");
		Do("scroll 1");
		// One notch up raises the target from 32 to 33, and the speed reaches it within 9 frames.
		Assert.Equal(33f, Field<float>(Fly, "pfltSpeedTarget"));
		Do("wait 9");
		Assert.Equal(33f, Speed);
		SetSpeed(4);
		Do("scroll -1");
		// A notch down from 4 steps by 0.25, to 3.75. From 5 it steps by 1, to 4.
		Assert.Equal(3.75f, Field<float>(Fly, "pfltSpeedTarget"));
		SetSpeed(5);
		Do("scroll -1");
		Assert.Equal(4f, Field<float>(Fly, "pfltSpeedTarget"));
		Do("wait 30", "click middle", "wait 30");
		Assert.Equal(0f, Field<float>(Fly, "pfltSpeedTarget"));
		Do("scroll 1");
		// After a stop, a notch up sets the target to the current speed, which is still above zero
		// as it eases down.
		Assert.Equal(Speed, Field<float>(Fly, "pfltSpeedTarget"), 1);
		Assert.True(Speed > 0);
	}

	[Fact]
	public void F4_ACrashHurtsTheBlackoutFadesAndDeathLoadsGreedWithAResurrection()
	{
		Begin("Greed");
		Ahead("Crate");
		Assert.Equal("Crate", sctGUI.sstrFlierHurtBy);
		// A crate crash hurts by 0.6, and the blackout renderer shows that alpha one frame later.
		Assert.Equal(0.6f, Hurt, 2);
		Do("wait 1");
		Renderer blackout = Find("Blackout").renderer;
		Assert.True(blackout.enabled);
		Assert.Equal(Hurt, blackout.material.color.a);
		float before = Hurt;
		Do("wait 10");
		// The blackout fades by 0.005 over 10 frames.
		Assert.Equal(before - 0.005f, Hurt, 4);
		Ahead("Bullet");
		Do("wait 1");
		// A bullet then adds 1.6, so the total passes the point of death. Greed is reloaded with
		// one resurrection required.
		Assert.Contains("LoadLevel Greed", Printed.ToString());
		Assert.Equal(1, sctFly.sintResurrectionsRequired);
	}

	[Theory]
	[InlineData("Building", "A building", 1f)]
	[InlineData("car_red", "Junk", 1f)]
	[InlineData("Rock", "Rock", 1f)]
	[InlineData("Elm", "Elm", 1f)]
	[InlineData("Fireball", "Fireball", 0.16f)]
	[InlineData("Torpedo", "Torpedo", 0.6f)]
	[InlineData("Bullet", "Bullet", 1.6f)]
	[InlineData("Flare", "Flare", 0f)]
	[InlineData("plnWater", "plnWater", 0f)]
	public void F4_CrashTableNamesTheCauseAndHurtsByKindOrSpeed(string name, string cause, float hurt)
	{
		Begin("1");
		Ahead(name);
		Assert.Equal(cause, sctGUI.sstrFlierHurtBy);
		Assert.Equal(hurt, Hurt, 2);
	}

	[Theory]
	[InlineData(8f, 0f, false)]
	[InlineData(10f, 0.25f, false)]
	[InlineData(12f, 0.5f, true)]
	[InlineData(16f, 1f, false)]
	public void F4_SpeedTestThresholds(float speed, float hurt, bool smack)
	{
		Begin("1");
		SetSpeed(speed);
		Ahead("Rock");
		Assert.Equal(hurt, Hurt, 2);
		Assert.Equal(smack, Printed.ToString().Contains("Clip smack starts"));
	}

	[Fact]
	public void F5_EnemyForcePushesForFourSecondsAndHurts()
	{
		Begin("1");
		// The hurt set through the static field shows within 2 frames, and the force pushes the
		// flier upward. After 200 frames its velocity is zero and gravity is off.
		sctFly.sfltHurtThisMuch = 0.2f;
		sctFly.svecEnemyForce = new Vector3(0, 100, 0);
		Do("wait 2");
		Assert.Equal(0.2f, Hurt, 2);
		Assert.True(Find("Flier").rigidbody.velocity.y > 0);
		Do("wait 200");
		Assert.Equal(Vector3.zero, Find("Flier").rigidbody.velocity);
		Assert.False(Find("Flier").rigidbody.useGravity);
	}

	[Fact]
	public void F5_GotchaKills()
	{
		Begin("1");
		sctFly.sbooGotcha = true;
		Do("wait 2");
		Assert.Contains("LoadLevel Greed", Printed.ToString());
	}

	[Theory]
	[InlineData(32f, 0.25f)]
	[InlineData(20f, 0f)]
	public void F5_WaterEntrySplashesAndTestsThreeTimesTheThresholds(float speed, float hurt)
	{
		Begin("1");
		SetSpeed(speed);
		// A sintWater of -1 makes the flier enter water. At three times the thresholds (24, 30,
		// 36, 48), a speed of 32 lies between 30 and 36 and hurts 0.25, while 20 is below 24 and
		// hurts nothing.
		sctFly.sintWater = -1;
		Do("wait 2");
		Assert.Contains("Clip splash2 starts on Flier", Printed.ToString());
		Assert.Equal("Water", sctGUI.sstrFlierHurtBy);
		Assert.Equal(hurt, Hurt, 2);
		// A sintWater of 1 leaves the water: the second splash plays and the wind clip returns.
		sctFly.sintWater = 1;
		Do("wait 30");
		Assert.Contains("Clip splash3 starts on Flier", Printed.ToString());
		Assert.Equal("FlyWind", Get<AudioSource>("Flier").clip.name);
	}

	[Fact]
	public void F5_CannotLeavePlaysItsClipThenTheOneBefore()
	{
		Begin("1");
		// The CannotFindYou clip replaces the wind for up to 30 frames, then the looping FlyWind
		// clip is restored.
		sctFly.sbooCannotLeave = true;
		Do("wait 1");
		Assert.Equal("CannotFindYou", Get<AudioSource>("Flier").clip.name);
		Do("wait 30");
		Assert.Equal("FlyWind", Get<AudioSource>("Flier").clip.name);
		Assert.True(Get<AudioSource>("Flier").loop);
	}

	[Fact]
	public void F5_CommitSuicideTurnsTheFlierTowardTheCentre()
	{
		Begin("1");
		// Starting from a heading of due +x, after 300 frames the flier's forward direction must
		// be within 0.3 of the unit vector toward the origin.
		Flier.eulerAngles = new Vector3(0, 90, 0);
		sctFly.sbooCommitSuicide = true;
		Do("wait 300");
		sctFly.sbooCommitSuicide = false;
		Assert.True(Vector3.Distance(Flier.forward, (Vector3.zero - Flier.position).normalized) < 0.3f);
	}

	[Fact]
	public void F6_EmergencyRecalibrateDampsVelocityAndSpinThenClears()
	{
		Begin("1");
		Rigidbody rb = Find("Flier").rigidbody;
		rb.velocity = new Vector3(10, 0, 0);
		rb.angularVelocity = new Vector3(0, 5, 0);
		// Showing the display first makes the button at (240, 588) clickable. Within 2 frames the
		// velocity has dropped by more than 5%, and by 100 frames both motions are zero and the
		// flag is cleared.
		Toggle();
		Do("mouse 240 588", "click left", "wait 2");
		Assert.True(rb.velocity.x < 10 * 0.95f);
		Do("wait 100");
		Assert.Equal(Vector3.zero, rb.velocity);
		Assert.Equal(Vector3.zero, rb.angularVelocity);
		Assert.False(sctFly.sbooEmergencyRecalibrate);
	}

	[Fact]
	public void F7_HelpAndPauseButtonsToggle()
	{
		Begin("0");
		// Pressing Help leaves two windows and relabels the button "Help".
		Do("mouse 40 588", "click left", "wait 1");
		Assert.Equal(2, Drawn("Window:").Length);
		Assert.Contains("Button: Help", Drawn("Button:"));
		// Pausing sets timeScale to 0, and the flier does not move over 10 frames. A second click
		// on the same spot unpauses.
		Do("mouse 116 588", "click left", "wait 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Button: Unpause", Drawn("Button:"));
		Vector3 position = Flier.position;
		Do("wait 10");
		Assert.Equal(position, Flier.position);
		Do("click left");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void F7_MusicPlaysTwoSecondsInAndTheChoiceHoldsInTheNextRun()
	{
		Begin("0");
		// The music must not have started by frame 98 but must be playing by frame 101, at volume
		// 0.2 and looping.
		Do("wait 98");
		Assert.DoesNotContain("Clip FlylandMusic", Printed.ToString());
		Do("wait 3");
		Assert.Contains("Clip FlylandMusic starts on Blackout", Printed.ToString());
		Assert.Equal(0.2f, Music.volume);
		Assert.True(Music.loop);
		Do("mouse 372 588", "click left", "wait 1");
		Assert.False(Music.isPlaying);
		// Turning the music off holds into the next Begin, because PlayerPrefs keeps the choice.
		// Turning it on again starts playback within 110 frames and stores 1.
		Begin("0");
		Do("wait 150");
		Assert.Contains("Button: Music", Drawn("Button:"));
		Assert.False(Music.isPlaying);
		Do("mouse 372 588", "click left", "wait 110");
		Assert.True(Music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
	}

	[Fact]
	public void F7_LeaveLoadsSplashUnlessBlockedAndPointingAtItShowsTheCredits()
	{
		Begin("0");
		// Pointing at the Leave button shows the credits and the enemy and nuisance counts.
		Do("mouse 720 588", "wait 1");
		Assert.Contains(Drawn("Label:"), l => l.StartsWith("Label: Thanks to StarsProducts for the flares.  Thanks to Jack Norworth"));
		Assert.Contains("Label: Enemies: 2  Nuisances: 0", Drawn("Label:"));
		// While sbooGUICannotLeave is set, a click only plays the CannotFindYou clip and the level
		// stays "0". Once it is cleared, a click loads Splash.
		sctGUI.sbooGUICannotLeave = true;
		Do("click left", "wait 1");
		sctGUI.sbooGUICannotLeave = false;
		Assert.Contains("Clip CannotFindYou starts on Flier", Printed.ToString());
		Assert.Equal("0", Application.loadedLevelName);
		Do("click left", "wait 2");
		Assert.Equal("Splash", Application.loadedLevelName);
	}

	[Fact]
	public void F8_FrameRateAverageStepsShadowsDownWhileTheDisplayIsOff()
	{
		Begin("1");
		Light light = Get<Light>("Sunlight");
		Do("wait 1");
		// Shadows start soft and step to hard by frame 110.
		Assert.Equal(LightShadows.Soft, light.shadows);
		Do("wait 109");
		Assert.Equal(LightShadows.Hard, light.shadows);
		Toggle();
		// Hiding the display turns shadows off, and showing it restores hard shadows.
		Assert.Equal(LightShadows.None, light.shadows);
		Toggle();
		Assert.Equal(LightShadows.Hard, light.shadows);
		// Running 101 frames at timeScale 2 steps the shadows down to none, and they stay off
		// after 101 frames back at 1.
		Time.timeScale = 2;
		Do("wait 101");
		Time.timeScale = 1;
		Do("wait 101");
		Assert.Equal(LightShadows.None, light.shadows);
	}

	[Theory]
	[InlineData(0.5f, "*")]
	[InlineData(1f, "'")]
	[InlineData(2f, "^")]
	[InlineData(4f, "`")]
	public void F8_CentreMarkFollowsTheFrameRate(float timeScale, string mark)
	{
		Begin("1");
		Time.timeScale = timeScale;
		Do("wait 1");
		// The centre mark is the first line drawn, and it changes with timeScale: 0.5, 1, 2 and 4
		// give "*", "'", "^" and "`".
		Assert.Equal("Label: " + mark, GUI.Drawn[0]);
	}

	[Fact]
	public void F9_QuoteTogglesFogAndALevelLoadResetsFogVisionAndLight()
	{
		Begin("0");
		Assert.True(RenderSettings.fog);
		// The quote key toggles fog on each press.
		Do("key quote", "wait 1");
		Assert.False(RenderSettings.fog);
		Do("key quote", "wait 1");
		Assert.True(RenderSettings.fog);
		sctGUI.sintVisionSetting = 1;
		sctGUI.sfltLightIntensity = 0.1f;
		// Vision setting 1 gives a black ambient light within 2 frames.
		Do("wait 2");
		Assert.Equal(Color.black, RenderSettings.ambientLight);
		Do("mouse 720 588", "click left", "wait 2");
		// Leaving to Splash turns fog off, resets the vision to 0 and restores the default light
		// intensity.
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.False(RenderSettings.fog);
		Assert.Equal(0, sctGUI.sintVisionSetting);
		Assert.Equal(sctLight.sfltLightIntensityDefault, sctGUI.sfltLightIntensity);
	}

	[Fact]
	public void K1_PortalGetsTheUserAndTheStatsOnceWhenALevelEndsWithNoEnemies()
	{
		Begin("0");
		// Level 0 starts with the check for the portal's support script. The kong command then
		// supplies a user id, name and token.
		Assert.Contains("ExternalEval: if(typeof(kongregateUnitySupport) != 'undefined')", Printed.ToString());
		Do("kong 7|Ann|secret");
		Assert.Equal("Ann", KongregateAPI.username);
		foreach (GameObject sphere in Spheres) sphere.SendMessage("DeadSuddenly", null);
		Assert.Equal(0, sctFight.sintEnemyCount);
		Do("mouse 720 588", "click left", "wait 3");
		string printed = Printed.ToString();
		// With no enemies left, leaving the level submits each stat exactly once: FlylandProtected
		// as 1 and Resurrections as 0.
		Assert.Single(printed.Split('\n'), l => l.Trim() == "ExternalCall: kongregate.stats.submit(\"FlylandProtected\", 1)");
		Assert.Single(printed.Split('\n'), l => l.Trim() == "ExternalCall: kongregate.stats.submit(\"Resurrections\", 0)");
	}

	// The kept portal object runs after the flier that a load makes, so a second level's end is sent too.
	[Fact]
	public void K1_EachDeathInALevelWithNoEnemiesIsSubmitted()
	{
		Begin("Greed");
		Do("wait 5", "kong 12|Bo|t2");
		sctFly.sbooGotcha = true;
		Do("wait 5");
		sctFly.sbooGotcha = true;
		Do("wait 5");
		// Each gotcha death reloads Greed with one resurrection required, so both submissions
		// carry 1.
		Assert.Equal(2, Printed.ToString().Split('\n').Count(l => l.Trim() == "ExternalCall: kongregate.stats.submit(\"Resurrections\", 1)"));
	}
}
