using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class sctSphere : MonoBehaviour
{
	public GameObject pgobFireball;
	
	public int pintSphereCount;
	
	public AudioClip pclpExplode;
	
	public GameObject pgobSmokeTrail;
	
	public GameObject pgobSmallFlames;
	
	public GameObject pgobSmallExplosion;
	
	public sctSphere()
	{
	}
	
	/// <summary>
	/// Spawns pintSphereCount spheres, wires them to the shared prefabs, adds them to the enemy
	/// count and then removes this spawner component.
	/// </summary>
	public virtual void Start()
	{
		int a = default(int);
		a = 0;
		for (; a < pintSphereCount; a++)
		{
			GameObject x = GameObject.CreatePrimitive(PrimitiveType.Sphere);
			x.transform.position = new Vector3(0f, UnityEngine.Random.Range(1000f, 10000f), 0f);
			((UnityEngine.Object)x).name = "Sphere";
			x.transform.localScale = new Vector3(2f, 2f, 2f);
			string y = "Texture/tex";
			// Range with int bounds excludes the maximum, so z is 0 to 5 and every value picks one
			// of the six suffixes.
			int z = UnityEngine.Random.Range(0, 6);
			int ao = z;
			if (ao == 0)
			{
				y = RuntimeServices.op_Addition(y, "B");
			}
			else if (ao == 1)
			{
				y = RuntimeServices.op_Addition(y, "C");
			}
			else if (ao == 2)
			{
				y = RuntimeServices.op_Addition(y, "G");
			}
			else if (ao == 3)
			{
				y = RuntimeServices.op_Addition(y, "GD");
			}
			else if (ao == 4)
			{
				y = RuntimeServices.op_Addition(y, "R");
			}
			else if (ao == 5)
			{
				y = RuntimeServices.op_Addition(y, "Y");
			}
			x.renderer.material.mainTexture = (Texture)UnityEngine.Resources.Load(y);
			if (((CharacterController)x.GetComponent(typeof(CharacterController))) == null) x.AddComponent(typeof(CharacterController));
			if (((AudioSource)x.GetComponent(typeof(AudioSource))) == null) x.AddComponent(typeof(AudioSource));
			// Gravity and kinematic are only set on a freshly added Rigidbody;
			// sctSphereInstance.Start overrides both anyway.
			if (((Rigidbody)x.GetComponent(typeof(Rigidbody))) == null)
			{
				x.AddComponent(typeof(Rigidbody));
				x.rigidbody.useGravity = true;
				x.rigidbody.isKinematic = true;
			}
			if (((SphereCollider)x.GetComponent(typeof(SphereCollider))) == null) x.AddComponent(typeof(SphereCollider));
			if (((Component)x.GetComponent("sctSphereInstance")) == null) x.AddComponent("sctSphereInstance");
			AudioSource ap = (AudioSource)x.GetComponent(typeof(AudioSource));
			ap.rolloffMode = AudioRolloffMode.Linear;
			ap.clip = pclpExplode;
			// Values above 1 are clamped by Unity, so this plays at full volume.
			ap.volume = 4f;
			ap.dopplerLevel = 0f;
			sctSphereInstance aq = null;
			aq = (sctSphereInstance)x.GetComponent("sctSphereInstance");
			aq.pgobFireball = pgobFireball;
			aq.pgobSmokeTrail = pgobSmokeTrail;
			aq.pgobSmallFlames = pgobSmallFlames;
			aq.pgobSmallExplosion = pgobSmallExplosion;
		}
		// Counted once for the whole batch; each sphere later takes itself off the count when it
		// finishes fighting.
		sctFight.sintEnemyCount += pintSphereCount;
		UnityEngine.Object.Destroy((UnityEngine.Object)this);
	}
}
