/*
 * Loads scenes through the shared Game helper and checks the scenery they set up: the grid of
 * metro blocks and the tower in the Greed scene, and in scene 1 the base slab, the terrain and fog
 * scripts leaving their objects, the Medieval object being held in place and the water turning.
 * Each test starts a scene with Begin and moves time on with "wait" commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : Game
{
	[Fact]
	public void G1_NineMetroBlocksOnTheGridAndTheTowerAtTheCentre()
	{
		Begin("Greed");
		GameObject[] blocks = Engine.ActiveObjects.Where(g => g.name == "Building(Clone)").ToArray();
		Assert.Equal(9, blocks.Length);
		// The nine blocks form a 3 by 3 grid, and each x and z pair must match exactly one block.
		foreach (float x in new[] { -1520f, -504, 504 })
			foreach (float z in new[] { -1416f, -472, 472 })
				Assert.Single(blocks, b => b.transform.position == new Vector3(x, 0, z));
		Assert.All(blocks, b => Assert.Equal(new Vector3(20, 20, 20), b.transform.localScale));
		Transform tower = Find("Tower(Clone)").transform;
		Assert.Equal(Vector3.zero, tower.position);
		Assert.Equal(new Vector3(150, 150, 150), tower.localScale);
	}

	[Fact]
	public void G2_ABaseTerrainGetsTheSlabThatRaycastsPass()
	{
		Begin("1");
		GameObject slab = Find("Base");
		Assert.Equal(new Vector3(512, 2, 512), slab.transform.localScale);
		Assert.Equal(new Vector3(0, -1.25f, 0), slab.transform.position);
		Assert.Equal(2, slab.layer);
		// The slab is on layer 2, which Unity keeps for Ignore Raycast, so a downward ray from a
		// height of 1000 hits nothing.
		Assert.False(Physics.Raycast(new Vector3(100, 1000, 100), -Vector3.up, out RaycastHit hit, 2000));
		Assert.Null(Find("Terrain").GetComponent<sctTerrain>());
		// A terrain script added after loading must remove itself within one wait without adding a
		// second slab.
		GameObject hill = new GameObject("Hill");
		hill.transform.localScale = new Vector3(1, 2, 1);
		hill.AddComponent<sctTerrain>();
		Do("wait 1");
		Assert.Single(Engine.ActiveObjects, g => g.name == "Base");
		Assert.Null(hill.GetComponent<sctTerrain>());
	}

	[Fact]
	public void G3_MedievalHoldsForASecondTheRiverTurnsAndFogIsSetAtLoad()
	{
		Begin("1");
		Assert.True(RenderSettings.fog);
		Assert.Equal(new Color(0.6f, 0.6f, 0.7f), RenderSettings.fogColor);
		Assert.Null(Find("Fog").GetComponent<sctFog>());
		Transform medieval = Find("Medieval").transform;
		Vector3 place = medieval.position;
		medieval.position += Vector3.up;
		Do("wait 1");
		Assert.Equal(place, medieval.position);
		// Together with the wait above, 51 waits have passed, and after that a move of Medieval is
		// no longer undone.
		Do("wait 50");
		medieval.position += Vector3.up;
		Do("wait 1");
		Assert.Equal(place + Vector3.up, medieval.position);
		Do("wait 48");
		// The waits add up to 100 (1 + 50 + 1 + 48). The expected angle is 2 * 0.02 * 50 = 2
		// degrees, checked to one decimal place.
		Assert.Equal(2 * 0.02f * 50, Find("Water").transform.eulerAngles.y, 1);
	}
}
