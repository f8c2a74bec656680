// The host's part, which Unity's scene files would hold: builds each scene from the scripts with their
// Inspector values, with plain placeholder objects for the art (shared/HOST.md).
using System;
using UnityEngine;

public static class Scenes
{
	// The index that the Splash scene's sctSplashSingle gets.
	public static int Flyland;

	// "Splash", "Greed" and the flylands "0" to "19"; no other name has a scene.
	public static Action Find(string name)
	{
		if (name == "Splash") return Splash;
		if (name == "Greed") return Greed;
		// The round trip through ToString turns away forms such as "05" or "+5" that TryParse
		// would accept, so each flyland has a single name; Engine.Load treats the null returned
		// for any other name as no scene and loads nothing.
		return int.TryParse(name, out int n) && n >= 0 && n < 20 && n.ToString() == name ? FlylandScene : null;
	}

	// Made inactive, so that Awake runs once the Inspector values are set; prefabs stay so.
	static GameObject Make(string name, PrimitiveType? shape = null)
	{
		GameObject gob = shape == null ? new GameObject() : GameObject.CreatePrimitive(shape.Value);
		// GameObject's constructor makes the object active, so this must come before every
		// AddComponent: a component added to an active object wakes at once, before the caller has
		// set its fields.
		gob.SetActive(false);
		gob.name = name;
		return gob;
	}

	static GameObject Emitter(string name)
	{
		GameObject gob = Make(name);
		gob.AddComponent<ParticleEmitter>();
		return gob;
	}

	static void Splash()
	{
		RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
		GameObject gobCamera = Make("Splash Camera");
		gobCamera.AddComponent<Camera>();
		gobCamera.AddComponent<AudioSource>().volume = 0;
		// Flyland is read only when the scene is built, so Host.Begin sets it before Engine.Start;
		// a later change reaches only the next load of Splash.
		gobCamera.AddComponent<sctSplashSingle>().pintFlylandIndex = Flyland;
		GameObject gobTank = Make("Tank", PrimitiveType.Cube);
		gobTank.AddComponent<AudioSource>();
		gobTank.AddComponent<sctTankSplash>().pgobSmallExplosion = Emitter("Small explosion");
		GameObject gobFlag = Make("Flag", PrimitiveType.Cube);
		gobFlag.transform.position = new Vector3(-4, 1, 30);
		gobFlag.AddComponent<sctFlagSplash>();
		gobCamera.SetActive(true);
		gobTank.SetActive(true);
		gobFlag.SetActive(true);
	}

	// The flier rig of every scene but Splash.
	static void Flier(string prop)
	{
		RenderSettings.ambientLight = new Color(0.5f, 0.5f, 0.5f);
		GameObject gobFlier = Make("Flier");
		gobFlier.transform.position = new Vector3(0, 60, -400);
		gobFlier.AddComponent<Camera>();
		gobFlier.AddComponent<AudioSource>();
		Rigidbody rb = gobFlier.AddComponent<Rigidbody>();
		rb.useGravity = false;
		rb.constraints = RigidbodyConstraints.FreezeRotationZ;
		gobFlier.AddComponent<Collider>();
		gobFlier.AddComponent<sctFly>();
		sctFight fight = gobFlier.AddComponent<sctFight>();
		fight.pgobFlareUnburning = Make("Flare", PrimitiveType.Sphere);
		fight.pgobFlareUnburning.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		fight.pgobFlareUnburning.AddComponent<Rigidbody>();
		fight.pgobFlareBurning = Emitter("Burning flare");
		fight.pgobFlareBurning.AddComponent<sctFlareDestroy>();
		// The name of the scene's prop: "Barn" in a flyland, where a cube of that name is built
		// below, and empty in Greed, which builds none.
		fight.pstrFlared0 = prop;

		GameObject gobGUI = Make("GUI");
		sctGUI gui = gobGUI.AddComponent<sctGUI>();
		// Resources.Load gives null when no such file lies beside the program, and the cast lets
		// null through, so the GUI can be left without a clip.
		gui.pclpSceneClip = (AudioClip)Resources.Load("Audio/SceneMusic/FlylandMusic");
		gui.pbooSceneClipLoop = true;

		GameObject gobLight = Make("Sunlight");
		Light light = gobLight.AddComponent<Light>();
		light.shadows = LightShadows.Soft;
		light.intensity = 0.8f;
		gobLight.AddComponent<sctLight>();

		gobFlier.SetActive(true);
		gobGUI.SetActive(true);
		gobLight.SetActive(true);
	}

	static void Greed()
	{
		// The flier rig is made first, so its objects come before the city in Engine.Objects, and
		// among scripts of equal ScriptOrder theirs run first each frame.
		Flier(string.Empty);
		GameObject gobCity = Make("City");
		sctGreedCity city = gobCity.AddComponent<sctGreedCity>();
		// Building and Tower are never activated here, so no frame runs them and Host.Show does
		// not list them.
		city.pgobMetro = Make("Building", PrimitiveType.Cube);
		city.pgobTower = Make("Tower", PrimitiveType.Cube);
		gobCity.SetActive(true);
	}

	static void FlylandScene()
	{
		Flier("Barn");
		GameObject gobTerrain = Make("Terrain");
		gobTerrain.AddComponent<Terrain>();
		gobTerrain.AddComponent<sctTerrain>();

		GameObject gobFog = Make("Fog");
		sctFog fog = gobFog.AddComponent<sctFog>();
		fog.pclrFogColor = new Color(0.6f, 0.6f, 0.7f);
		fog.pbooFog = true;

		GameObject gobSpheres = Make("Spheres");
		sctSphere spheres = gobSpheres.AddComponent<sctSphere>();
		spheres.pintSphereCount = 2;
		spheres.pgobFireball = Make("Fireball", PrimitiveType.Sphere);
		spheres.pgobFireball.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		spheres.pgobFireball.AddComponent<Rigidbody>().isKinematic = true;
		spheres.pgobSmokeTrail = Emitter("Smoke trail");
		spheres.pgobSmallFlames = Emitter("Small flames");
		spheres.pgobSmallExplosion = Emitter("Small explosion");
		spheres.pclpExplode = (AudioClip)Resources.Load("Audio/Explosion");

		GameObject gobProp = Make("Barn", PrimitiveType.Cube);
		gobProp.transform.position = new Vector3(40, 5, 40);
		gobProp.transform.localScale = new Vector3(10, 10, 10);
		// If the clip is missing, the source keeps a null clip and AudioSource.Tick prints nothing
		// when it plays.
		gobProp.AddComponent<AudioSource>().clip = (AudioClip)Resources.Load("Audio/FireCrackle");
		GameObject gobFire = Emitter("Fire");
		gobFire.AddComponent<sctEmitDestroy>();
		gobProp.AddComponent<sctPropBurn>().pgobFire = gobFire;

		GameObject gobMedieval = Make("Medieval", PrimitiveType.Cube);
		gobMedieval.transform.position = new Vector3(-40, 2, 60);
		gobMedieval.transform.localScale = new Vector3(4, 4, 4);
		gobMedieval.AddComponent<sctMedieval>();

		GameObject gobRiver = Make("Water", PrimitiveType.Cube);
		gobRiver.transform.localScale = new Vector3(20, 0.5f, 400);
		gobRiver.AddComponent<sctRiver>();

		// Activated only after every field above is set; the Fireball, the emitters and the fire
		// are left out and stay inactive.
		foreach (GameObject gob in new[] { gobTerrain, gobFog, gobSpheres, gobProp, gobMedieval, gobRiver }) gob.SetActive(true);
	}
}
