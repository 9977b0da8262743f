// Stand-in for the engine's (UnityEngine's) objects and components, not the engine itself: only what
// the game's scripts and the host example call. Nothing is rendered; sound and animation are printed,
// and a collider is a sphere around its object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object FindObjectOfType(Type type) => Engine.Live().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

		/// <summary>
		/// Copies the whole tree with its scripts' field values, pointing references inside the tree
		/// at the copies, and wakes the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, copies);
			foreach (MonoBehaviour script in copies.Values.OfType<MonoBehaviour>())
				for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(script) is Object o && copies.TryGetValue(o, out Object to))
							f.SetValue(script, to);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject o in copy.Tree())
				Engine.Wake(o);
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, activeSelf = source.activeSelf };
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour script)
					script.awoken = script.started = false;
				copy.components.Add(k);
				copies[c] = k;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame, children included.
		/// </summary>
		public static void Destroy(Object obj) => Engine.toDestroy.Add(obj);

		public static void DestroyObject(Object obj) => Destroy(obj);

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).root.kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		internal bool prefab, kept, destroyed;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public bool active
		{
			get => activeInHierarchy;
			set => SetActive(value);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				foreach (GameObject o in Tree())
					Engine.Wake(o);
		}

		internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;

		/// <summary>
		/// In the scene: not destroyed, and not part of a prefab.
		/// </summary>
		internal bool live => !destroyed && !root.prefab;

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.ToArray().SelectMany(c => c.gameObject.Tree()));

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			// The engine's serializer never leaves a style field empty.
			foreach (FieldInfo f in componentType.GetFields().Where(f => f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null))
				f.SetValue(c, new GUIStyle { name = f.Name });
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T);

		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);

		/// <summary>
		/// Calls the method on every script of this one object; with no receiver it logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo method = Engine.Method(script.GetType(), methodName);
				if (method != null)
				{
					received = true;
					Engine.Call(script, method, value);
				}
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public string tag
		{
			get => gameObject.tag;
			set => gameObject.tag = value;
		}

		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal bool alive => enabled && gameObject.live && gameObject.activeInHierarchy;

		/// <summary>
		/// Runs the coroutine at once up to its first yield; the frame loop goes on with it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);

		public void Invoke(string methodName, float time) => StartCoroutine(Invoked(methodName, time));

		IEnumerator Invoked(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, Engine.Method(GetType(), methodName), null);
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Keeps the world position and rotation when set.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value);
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
				child.parent = null;
		}
	}

	/// <summary>
	/// A sphere around its object's position.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active collider that the ray meets from outside.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Live().SelectMany(o => o.components.OfType<Collider>()))
			{
				Vector3 oc = origin - c.transform.position;
				float b = Vector3.Dot(oc, d);
				float disc = b * b - Vector3.Dot(oc, oc) + c.radius * c.radius;
				float t = disc < 0f ? -1f : -b - (float)Math.Sqrt(disc);
				if (t >= 0f && t < nearest)
				{
					nearest = t;
					hitInfo.point = origin + d * t;
					hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
					hitInfo.transform = c.transform;
				}
			}
			return nearest < float.MaxValue;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// Returns the first live object tagged MainCamera that has a Camera, without checking
		/// whether that Camera is enabled; Unity's Camera.main returns only an enabled one.
		/// </summary>
		public static Camera main => Engine.Live().Where(o => o.tag == "MainCamera").Select(o => o.camera).FirstOrDefault(c => c != null);
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// An unknown name adds a new state with speed 1, where Unity's indexer gives null for a
		/// clip the Animation does not hold.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();

		/// <summary>
		/// This stub always returns true and only prints; Unity's Play returns false when there is
		/// no clip of that name to play.
		/// </summary>
		public bool Play(string animation)
		{
			Engine.Print("animation: " + animation + " at speed " + Engine.Number(this[animation].speed));
			return true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float level = 1f;

		public float volume
		{
			get => level;
			set => level = Math.Clamp(value, 0f, 1f);
		}

		public void Play() => Engine.Print("play: " + clip?.name + (loop ? " (loop)" : "") + " at volume " + Engine.Number(volume));

		public void Stop() => Engine.Print("stop: " + clip?.name);

		public void PlayOneShot(AudioClip clip) => Engine.Print("sound: " + clip?.name + " at volume " + Engine.Number(volume));
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	/// <summary>
	/// A screen rect in Input's coordinates, origin at the bottom left.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;

		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);

		public bool HitTest(Vector3 screenPosition, Camera camera) => HitTest(screenPosition);
	}
}
