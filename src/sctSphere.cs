/*
 * Spawns pintSphereCount enemy spheres once and then removes itself. Each sphere is a primitive
 * with one of six textures loaded from Resources, a CharacterController, an AudioSource carrying
 * the explosion clip, a kinematic Rigidbody, and an sctSphereInstance. That component receives the
 * fireball, smoke, flame and explosion prefabs and drives the sphere from then on. The new spheres
 * are added to sctFight.sintEnemyCount.
 */
using System;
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
	
	public virtual void Start()
	{
		int intSphere = 0;
		for (; intSphere < pintSphereCount; intSphere++)
		{
			GameObject gobSphere = GameObject.CreatePrimitive(PrimitiveType.Sphere);
			// This height is only temporary: sctSphereInstance.Start moves each sphere to its own
			// starting point.
			gobSphere.transform.position = new Vector3(0f, UnityEngine.Random.Range(1000f, 10000f), 0f);
			gobSphere.name = "Sphere";
			gobSphere.transform.localScale = new Vector3(2f, 2f, 2f);
			string strTexture = "Texture/tex";
			// Range with int bounds excludes the maximum, so intTexture is 0 to 5 and every value picks
			// one of the six suffixes.
			int intTexture = UnityEngine.Random.Range(0, 6);
			if (intTexture == 0)
			{
				strTexture = strTexture + "B";
			}
			else if (intTexture == 1)
			{
				strTexture = strTexture + "C";
			}
			else if (intTexture == 2)
			{
				strTexture = strTexture + "G";
			}
			else if (intTexture == 3)
			{
				strTexture = strTexture + "GD";
			}
			else if (intTexture == 4)
			{
				strTexture = strTexture + "R";
			}
			else if (intTexture == 5)
			{
				strTexture = strTexture + "Y";
			}
			gobSphere.renderer.material.mainTexture = (Texture)Resources.Load(strTexture);
			if (gobSphere.GetComponent(typeof(CharacterController)) == null) gobSphere.AddComponent(typeof(CharacterController));
			if (gobSphere.GetComponent(typeof(AudioSource)) == null) gobSphere.AddComponent(typeof(AudioSource));
			if (gobSphere.GetComponent(typeof(Rigidbody)) == null)
			{
				gobSphere.AddComponent(typeof(Rigidbody));
				gobSphere.rigidbody.useGravity = true;
				gobSphere.rigidbody.isKinematic = true;
			}
			// A primitive sphere already comes with a SphereCollider, so this check normally adds
			// nothing.
			if (gobSphere.GetComponent(typeof(SphereCollider)) == null) gobSphere.AddComponent(typeof(SphereCollider));
			if (gobSphere.GetComponent("sctSphereInstance") == null) gobSphere.AddComponent("sctSphereInstance");
			AudioSource ausAudio = (AudioSource)gobSphere.GetComponent(typeof(AudioSource));
			// Linear rolloff makes the explosion's volume fall off linearly with distance, and a
			// Doppler level of 0 keeps its pitch steady while the sphere moves.
			ausAudio.rolloffMode = AudioRolloffMode.Linear;
			ausAudio.clip = pclpExplode;
			ausAudio.volume = 4f;
			ausAudio.dopplerLevel = 0f;
			sctSphereInstance sctInstance = (sctSphereInstance)gobSphere.GetComponent("sctSphereInstance");
			sctInstance.pgobFireball = pgobFireball;
			sctInstance.pgobSmokeTrail = pgobSmokeTrail;
			sctInstance.pgobSmallFlames = pgobSmallFlames;
			sctInstance.pgobSmallExplosion = pgobSmallExplosion;
		}
		sctFight.sintEnemyCount += pintSphereCount;
		// Destroying only this component makes the spawn run once and leaves the GameObject in
		// place.
		Destroy(this);
	}
}
