/*
 * Combat behaviour is checked end to end: each test starts a level with Begin, drives frames and
 * input through Do command strings such as "wait 20" or "click left", then reads scene objects,
 * private script fields and the printed log. Flares, the vision cycle, sphere patrols, fireballs,
 * burning down and prop fires each get their own tests. HeldSphere and Place pin a sphere and the
 * flier so that a throw or a sighting happens at known distances.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Deriving from Game gives the tests the harness members Begin, Do, Find, Field, SetField,
/// Spheres, Flier and Printed.
/// </summary>
public class CombatTests : Game
{
	/// <summary>
	/// These are the sphere texture names a test accepts. Any one of them passes, rather than one
	/// particular texture.
	/// </summary>
	static string[] Textures = { "texB", "texC", "texG", "texGD", "texR", "texY" };

	// A sphere held still (its controller off) at that point.
	static GameObject HeldSphere(Vector3 position)
	{
		// Only the first sphere is held. Tests that read Spheres[1] rely on it being the other,
		// free sphere.
		GameObject sphere = Spheres[0];
		sphere.GetComponent<CharacterController>().enabled = false;
		sphere.transform.position = position;
		return sphere;
	}

	// The flier, half a second in, at that point facing +z.
	static void Place(Vector3 position)
	{
		Do("wait 60");
		Flier.position = position;
		Flier.rotation = Quaternion.identity;
	}

	[Fact]
	public void C1_AThrownFlareSticksToASphereAndBurnsOnItForFiveSeconds()
	{
		Begin("1");
		Place(new Vector3(0, 100, -400));
		GameObject sphere = HeldSphere(new Vector3(1, 100, -380));
		Do("click left");
		GameObject flare = Find("Flare");
		// The expected launch speed is 62, the flier's speed of 32 plus 30, checked to one decimal
		// place.
		Assert.Equal(32 + 30, flare.rigidbody.velocity.magnitude, 1);
		Do("wait 20");
		// The check uses == rather than Assert.Null because the local still refers to the flare
		// after it is gone.
		Assert.True(flare == null);
		Transform burning = Find("Burning flare(Clone)").transform;
		Assert.Same(sphere.transform, burning.parent);
		Assert.NotNull(Find("Smoke trail(Clone)"));
		// The flier is lifted away so it plays no part while the burn is timed. The burning flare
		// must still be there after 240 frames and gone 20 frames later.
		Flier.position = new Vector3(0, 500, -400);
		Do("wait 240");
		Assert.NotNull(Find("Burning flare(Clone)"));
		Do("wait 20");
		Assert.Null(Find("Burning flare(Clone)"));
	}

	[Fact]
	public void C1_FlaresGoOneASecondAndADroppedOneGoesOnWithTheFlier()
	{
		Begin("1");
		Place(new Vector3(0, 100, -400));
		// Two left clicks 25 frames apart give one flare. After 50 frames a left click fires
		// again, and a right click in the same frame drops a third flare.
		Do("click left", "wait 25", "click left");
		Assert.Single(Engine.ActiveObjects, g => g.name == "Flare");
		Do("wait 25", "click left", "click right");
		GameObject[] flares = Engine.ActiveObjects.Where(g => g.name == "Flare").ToArray();
		Assert.Equal(3, flares.Length);
		// The dropped flare keeps the flier's forward velocity of 32 and starts more than a unit
		// below it.
		Assert.Equal(Flier.forward * 32, flares[2].rigidbody.velocity);
		Assert.True(flares[2].transform.position.y < Flier.position.y - 1);
		// A right click 30 frames after the drop makes no new flare, so the count stays at 3.
		Do("wait 30", "click right");
		Assert.Equal(3, Engine.ActiveObjects.Count(g => g.name == "Flare"));
	}

	[Theory]
	[InlineData("Barn", true)]
	[InlineData("Tank", true)]
	[InlineData("Sphere", true)]
	[InlineData("Rock", false)]
	[InlineData("Elm", false)]
	[InlineData("Flier", false)]
	public void C1_FlaresStickToTheirTargetNamesOnly(string name, bool sticks)
	{
		Begin("1");
		Place(new Vector3(0, 100, -400));
		// A plain cube given only the name shows that the name alone decides whether a flare
		// sticks.
		GameObject target = GameObject.CreatePrimitive(PrimitiveType.Cube);
		target.name = name;
		target.transform.position = new Vector3(1, 100, -380);
		Do("click left", "wait 20");
		// When a flare sticks, the Flare object is gone and a burning flare has appeared. A flare
		// that does not stick leaves neither change.
		Assert.Equal(sticks, Find("Flare") == null);
		Assert.Equal(sticks, Find("Burning flare(Clone)") != null);
	}

	[Fact]
	public void C1_AFlareJustAboveWaterKeepsAQuarterOfItsSpeed()
	{
		Begin("1");
		Place(new Vector3(0, 2.1f, -150));
		Do("click right", "wait 1");
		// The flier is dropped at height 2.1. One frame later the flare's forward speed is 8, a
		// quarter of 32, to two decimal places.
		Assert.Equal(8f, Find("Flare").rigidbody.velocity.z, 2);
	}

	[Fact]
	public void C2_RightClicksAfterADropCycleTheVision()
	{
		Begin("1");
		Do("wait 3");
		Color original = RenderSettings.ambientLight;
		Light light = Get<Light>("Sunlight");
		// After a drop, a right click within 15 frames steps the vision. The first step gives a
		// black ambient light, turns the sun off and leaves the spheres with no material.
		Do("wait 60", "click right", "wait 15", "click right", "wait 2");
		Assert.Equal(Color.black, RenderSettings.ambientLight);
		Assert.False(light.enabled);
		Assert.All(Spheres, s => Assert.Null(s.renderer.material));
		// A right click 5 frames later steps the vision again: the ambient light turns green, the
		// sun stays off and the sphere textures return.
		Do("wait 5", "click right", "wait 2");
		Assert.Equal(new Color(0.25f, 0.5f, 0), RenderSettings.ambientLight);
		Assert.False(light.enabled);
		Assert.All(Spheres, s => Assert.Contains(s.renderer.material.mainTexture.name, Textures));
		// After 47 frames a right click drops a new flare, and the next right click steps the
		// vision back to the starting light.
		Do("wait 40", "click right", "wait 15", "click right", "wait 2");
		Assert.Equal(original, RenderSettings.ambientLight);
		Assert.True(light.enabled);
	}

	[Fact]
	public void C3_SpheresAreMadeTexturedCountedAndPatrol()
	{
		Begin("1");
		// After one frame there are two spheres, both counted as enemies. Each starts at height
		// 300 with z between -1001 and -998.
		Do("wait 1");
		Assert.Equal(2, Spheres.Length);
		Assert.Equal(2, sctFight.sintEnemyCount);
		foreach (GameObject sphere in Spheres)
		{
			Assert.Contains(sphere.renderer.material.mainTexture.name, Textures);
			Assert.Equal(300f, sphere.transform.position.y, 0);
			Assert.InRange(sphere.transform.position.z, -1001, -998);
		}
		// The flier is lifted to height 2000 so the spheres only patrol. After 2000 frames each
		// patrol target must lie within ±200 in x and z, and each sphere within ±400 in z.
		Flier.position = new Vector3(0, 2000, 0);
		Do("wait 2000");
		foreach (GameObject sphere in Spheres)
		{
			Vector3 target = Field<Vector3>(sphere.GetComponent<sctSphereInstance>(), "pvecTarget");
			Assert.InRange(target.x, -200, 200);
			Assert.InRange(target.z, -200, 200);
			Assert.InRange(sphere.transform.position.z, -400, 400);
		}
	}

	[Fact]
	public void C4_ASphereInSightShootsAFireballThatHomesOnTheFlierAndHurts()
	{
		Begin("1");
		// A single middle click sets the flier's target speed to zero, so the flier has stopped
		// when the sphere is held 30 units ahead of it. Waiting for the fireball is capped at 2000
		// frames.
		Do("wait 30", "click middle", "wait 330");
		GameObject sphere = HeldSphere(Flier.position + new Vector3(0, 0, 30));
		for (int i = 0; i < 2000 && Find("Fireball") == null; i++) Do("wait 1");
		GameObject fireball = Find("Fireball");
		Vector3 spotted = Flier.position;
		Do("wait 1");
		// On the frame after the fireball appears, the free sphere's patrol target is the point
		// where the flier was spotted.
		Assert.Equal(spotted, Field<Vector3>(Spheres[1].GetComponent<sctSphereInstance>(), "pvecTarget"));
		for (int i = 0; i < 1000 && sctGUI.sstrFlierHurtBy != "Fireball"; i++) Do("wait 1");
		// A fireball hit leaves a blackout alpha of 0.16, and the fireball is gone one frame
		// later.
		Assert.Equal(0.16f, Field<Color>(Get<sctFly>("Flier"), "pclrBlackout").a, 2);
		Do("wait 1");
		Assert.True(fireball == null);
	}

	[Fact]
	public void C4_AFireballSpeedsUpDropsAtTenSecondsAndGoesAtFifteen()
	{
		Begin("1");
		Do("wait 30", "click middle", "wait 330");
		HeldSphere(Flier.position + new Vector3(0, 0, 30));
		for (int i = 0; i < 2000 && Find("Fireball") == null; i++) Do("wait 1");
		GameObject fireball = Find("Fireball");
		// With the flier moved out of reach, the fireball can be timed undisturbed. At frame 250
		// its speed is 11.6, 6.6 plus 5, and it is still kinematic.
		Flier.position = new Vector3(0, 2000, -400);
		Do("wait 250");
		Assert.Equal(6.6f + 5, Field<float>(fireball.GetComponent<sctFireball>(), "pfltFireballSpeed"), 1);
		Assert.True(fireball.rigidbody.isKinematic);
		// By frame 510 it has dropped and is no longer kinematic. It still exists at frame 740 and
		// is gone by frame 760.
		Do("wait 260");
		Assert.False(fireball.rigidbody.isKinematic);
		Do("wait 230");
		Assert.False(fireball == null);
		Do("wait 20");
		Assert.True(fireball == null);
	}

	[Fact]
	public void C5_AThriceFlaredSphereBurnsDownInStagesAndComesToRest()
	{
		Begin("1");
		// Two right clicks after a drop put the vision in the first step, with no sphere
		// materials, as C2 shows. Each Flared message then adds the next stage: smoke, then
		// flames, then an explosion parented to the sphere.
		Do("wait 60", "click right", "wait 15", "click right", "wait 2");
		GameObject sphere = Spheres[0];
		sctSphereInstance script = sphere.GetComponent<sctSphereInstance>();
		Assert.Null(sphere.renderer.material);
		sphere.SendMessage("Flared", null);
		Assert.True(Find("Smoke trail(Clone)").particleEmitter.emit);
		sphere.SendMessage("Flared", null);
		Assert.True(Find("Small flames(Clone)").particleEmitter.emit);
		sphere.SendMessage("Flared", null);
		Assert.Same(sphere.transform, Find("Small explosion(Clone)").transform.parent);
		// A sphere with no effects burns down alongside it.
		sctSphereInstance bare = Spheres[1].GetComponent<sctSphereInstance>();
		// With its effect fields nulled, the second sphere is flared three times to show that the
		// stages work without effects. It still counts toward the enemy count, which later falls
		// to 0.
		bare.pgobSmokeTrail = bare.pgobSmallFlames = bare.pgobSmallExplosion = null;
		for (int i = 0; i < 3; i++) bare.Flared();
		// It reaches its target while stopping, under IR as the burnt texture comes; back from IR it shows it.
		Do("wait 1");
		// Setting the patrol target to the sphere's own position makes it arrive while it is
		// stopping. After 504 frames its target speed is 0.
		SetField(script, "pvecTarget", sphere.transform.position);
		Do("wait 504");
		Assert.Equal(0f, Field<float>(script, "pfltSpeedTarget"));
		// Stepping the vision on shows the burnt texture texK. Both spheres still count as enemies
		// until 500 frames later, when the explosion clip has played and the sphere has fallen
		// free.
		Do("click right", "wait 15", "click right", "wait 2");
		Assert.Equal("texK", sphere.renderer.material.mainTexture.name);
		Assert.Equal(2, sctFight.sintEnemyCount);
		Do("wait 500");
		Assert.Equal(0, sctFight.sintEnemyCount);
		Assert.Contains("Clip Explosion starts on Sphere", Printed.ToString());
		Assert.False(sphere.rigidbody.isKinematic);
		for (int i = 0; i < 1000 && sphere.GetComponent<sctSphereInstance>() != null; i++) Do("wait 1");
		Assert.Null(sphere.GetComponent<sctSphereInstance>());
	}

	[Fact]
	public void C5_DeadSuddenlyLeavesTheCountAtOnce()
	{
		Begin("1");
		Do("wait 2");
		GameObject sphere = Spheres[0];
		// DeadSuddenly takes the sphere out of the count and renames it at once. Its script is
		// removed one frame later.
		sphere.SendMessage("DeadSuddenly", null);
		Assert.Equal(1, sctFight.sintEnemyCount);
		Assert.Equal("Dead sphere", sphere.name);
		Do("wait 1");
		Assert.Null(sphere.GetComponent<sctSphereInstance>());
	}

	[Fact]
	public void C6_AFlaredPropCatchesFireWithALoopingSoundAndTheFireGoesAfterThreeSeconds()
	{
		Begin("1");
		// The flier sits at (41, 5, 15) facing +z, so a thrown flare reaches the barn. The fire
		// appears at (40, 5, 40), with a looping crackle on the barn.
		Place(new Vector3(41, 5, 15));
		Do("click left", "wait 20");
		Assert.Equal(new Vector3(40, 5, 40), Find("Fire(Clone)").transform.position);
		AudioSource sound = Get<AudioSource>("Barn");
		Assert.True(sound.isPlaying && sound.loop);
		Assert.Contains("Clip FireCrackle starts on Barn", Printed.ToString());
		// With the flier moved away, the fire must still be there after 140 frames and gone after
		// 160.
		Flier.position = new Vector3(0, 500, -400);
		Do("wait 140");
		Assert.NotNull(Find("Fire(Clone)"));
		Do("wait 20");
		Assert.Null(Find("Fire(Clone)"));
	}
}
