// Engine stand-in (not Unity): objects, components, transforms and behaviours of namespace UnityEngine,
// with only the members that the scripts and the example call. Engine.cs runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum PrimitiveType { Sphere, Cube }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object
	{
		string pstrName;
		internal bool destroyed;
		internal virtual bool dead => destroyed;
		public virtual string name { get => pstrName; set => pstrName = value; }

		// A destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.dead, bn = b is null || b.dead;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object b ? this == b : o == null && dead;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) { if (!(obj is null)) Engine.Doomed.Add(obj); }
		public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).pbooKeep = true;
		public static Object Instantiate(Object original) => Instantiate(original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);

		// Copies the object, its children and its components' fields; the copy is active and awake.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject gob = ((GameObject)original).Copy(null);
			gob.name = original.name + "(Clone)";
			gob.transform.position = position;
			gob.transform.rotation = rotation;
			// Unity keeps the clone of an inactive original inactive; here the clone is activated
			// whatever the original's state.
			gob.SetActive(true);
			return gob;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool pbooKeep;
		bool pbooActive = true;
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.Objects.Add(this);
		}

		public bool activeSelf => pbooActive;
		public bool activeInHierarchy => pbooActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		// Activating wakes the components that have not woken yet (Awake), here and in the children.
		public void SetActive(bool value)
		{
			// Only Awake follows from this here, while Unity also sends OnEnable on activation and
			// OnDisable on deactivation.
			pbooActive = value;
			if (activeInHierarchy) Wake();
		}

		void Wake()
		{
			foreach (Component c in components.ToArray()) c.Wake();
			foreach (Transform t in transform.children.ToArray()) if (t.gameObject.activeSelf) t.gameObject.Wake();
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is Renderer r) r.material = new Material();
			if (transform != null && activeInHierarchy) c.Wake();
			return c;
		}
		public Component AddComponent(string className) => AddComponent(Engine.ScriptType(className));
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public Component GetComponent(string className) => components.FirstOrDefault(c => c.GetType().Name == className && !c.destroyed);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

		// Calls the method of that name on every script of this object (the host's page callback).
		public void SendMessage(string methodName, object value)
		{
			// Silent when no script has the method, unlike Unity's default SendMessage, which logs
			// an error for a message without a receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Engine.Send(b, methodName, value);
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject gob = new GameObject(type.ToString());
			gob.AddComponent<Renderer>();
			gob.AddComponent(type == PrimitiveType.Sphere ? typeof(SphereCollider) : typeof(Collider));
			return gob;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject gob = new GameObject(name);
			gob.pbooActive = false;
			gob.layer = layer;
			gob.components.Clear();
			foreach (Component c in components.Where(c => !c.destroyed)) c.CopyTo(gob);
			gob.transform = gob.GetComponent<Transform>();
			gob.transform.Adopt(parent);
			foreach (Transform t in transform.children) t.gameObject.Copy(gob.transform).pbooActive = t.gameObject.pbooActive;
			gob.pbooActive = true;
			return gob;
		}
	}

	public class Component : Object
	{
		internal bool pbooAwake, pbooStarted;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool dead => destroyed || gameObject.dead;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public ParticleEmitter particleEmitter => gameObject.particleEmitter;
		public Light light => gameObject.GetComponent<Light>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string className) => gameObject.GetComponent(className);

		// Tries the object, then its parents.
		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			// The options are ignored, so a missing receiver is never reported, even with
			// RequireReceiver, which in Unity logs an error.
			for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, null);
		}

		internal void Wake()
		{
			if (pbooAwake) return;
			pbooAwake = true;
			if (this is MonoBehaviour b) Engine.Send(b, "Awake", null);
		}

		internal virtual void CopyTo(GameObject gob)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = gob;
			c.pbooAwake = c.pbooStarted = false;
			gob.components.Add(c);
			if (c is Renderer r && r.material != null) r.material = new Material { color = r.material.color, mainTexture = r.material.mainTexture };
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Runs the routine up to its first yield now; Engine.cs runs the rest.
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform ptrnParent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// A child follows its parent; setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => ptrnParent;
			set
			{
				Vector3 vecPosition = position;
				Quaternion qrtRotation = rotation;
				Adopt(value);
				position = vecPosition;
				rotation = qrtRotation;
			}
		}

		internal void Adopt(Transform parent)
		{
			ptrnParent?.children.Remove(this);
			ptrnParent = parent;
			parent?.children.Add(this);
		}

		public Vector3 position
		{
			// Parent scale is left out in both directions, unlike Unity, where a parent's
			// localScale also stretches its children's offsets.
			get => ptrnParent == null ? localPosition : ptrnParent.position + ptrnParent.rotation * localPosition;
			set => localPosition = ptrnParent == null ? value : Quaternion.Inverse(ptrnParent.rotation) * (value - ptrnParent.position);
		}

		public Quaternion rotation
		{
			get => ptrnParent == null ? localRotation : ptrnParent.rotation * localRotation;
			set => localRotation = ptrnParent == null ? value : Quaternion.Inverse(ptrnParent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		// Rotate and Translate act in the object's own space.
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Translate(Vector3 translation) => position += rotation * translation;
		/// <summary>
		/// relativeTo is ignored, so Space.World still moves along the object's own axes, unlike
		/// Unity, which moves along the world axes.
		/// </summary>
		public void Translate(Vector3 translation, Space relativeTo) => Translate(translation);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		public void LookAt(Vector3 target)
		{
			if (target != position) rotation = Quaternion.LookRotation(target - position);
		}

		internal override void CopyTo(GameObject gob)
		{
			base.CopyTo(gob);
			Transform t = (Transform)gob.components[gob.components.Count - 1];
			t.ptrnParent = null;
			t.children = new List<Transform>();
		}
	}
}
