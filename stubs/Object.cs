// Stand-in for the Unity engine (not Unity's code): objects, components, transforms and
// behaviours, with the lifetime rules the game scripts rely on. No rendering, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		private static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			if (other == null)
				return destroyed;
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>Clones a GameObject (or a component's GameObject) with its whole hierarchy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// A null original reaches CloneInto as null and throws NullReferenceException there,
			// whereas Unity's Instantiate throws ArgumentException for a null original.
			GameObject source = GameObjectOf(original);
			var map = new Dictionary<Object, Object>();
			GameObject clone = source.CloneInto(map, null);
			clone.name = source.name + "(Clone)";
			foreach (Object copy in map.Values)
				if (copy is Component)
					((Component)copy).RemapReferences(map);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			EngineHost.AwakeHierarchy(clone);
			return original is Component ? map[original] : clone;
		}

		public static Object Instantiate(Object original)
		{
			Transform t = GameObjectOf(original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		public static void Destroy(Object obj)
		{
			EngineHost.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObjectOf(obj).transform.root.gameObject.keepOnLoad = true;
		}

		private static GameObject GameObjectOf(Object obj)
		{
			return obj is Component ? ((Component)obj).gameObject : (GameObject)obj;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		public string tag = "Untagged";
		/// <summary>The old engine's own active flag: a parent's flag does not reach its children.</summary>
		public bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			EngineHost.Register(this);
		}

		private GameObject()
		{
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
				EngineHost.RegisterBehaviour((MonoBehaviour)c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == type)
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform)
				child.gameObject.SetActiveRecursively(state);
		}

		/// <summary>An active object by name, or by a path of names ("CamObject/mainCamera").</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in EngineHost.Objects)
			{
				if (!go.active || go.destroyed || go.name != parts[parts.Length - 1])
					continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				for (; i >= 0 && t.parent != null && t.parent.name == parts[i]; i--)
					t = t.parent;
				if (i < 0 && (!name.StartsWith("/") || t.parent == null))
					return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here and null from FindWithTag, whereas
		/// Unity throws UnityException for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in EngineHost.Objects)
				if (go.active && !go.destroyed && go.tag == tag)
					found.Add(go);
			return found.ToArray();
		}

		internal GameObject CloneInto(Dictionary<Object, Object> map, Transform parent)
		{
			var clone = new GameObject();
			clone.name = name;
			clone.tag = tag;
			clone.active = active;
			map[this] = clone;
			foreach (Component c in components)
			{
				Component copy = c.CloneFor(clone);
				clone.components.Add(copy);
				map[c] = copy;
			}
			clone.transform.children.Clear();
			clone.transform.parentTransform = parent;
			if (parent != null)
				parent.children.Add(clone.transform);
			EngineHost.Register(clone);
			foreach (Component copy in clone.components)
				if (copy is MonoBehaviour)
					EngineHost.RegisterBehaviour((MonoBehaviour)copy);
			foreach (Transform child in transform)
				child.gameObject.CloneInto(map, clone.transform);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Light light { get { return gameObject.light; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>A field-by-field copy; components with state of their own copy it in OnCloned.</summary>
		internal Component CloneFor(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.OnCloned();
			return copy;
		}

		internal virtual void OnCloned()
		{
		}

		/// <summary>Points fields that reference the original hierarchy at the clone's own objects.</summary>
		internal void RemapReferences(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(this);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped))
						f.SetValue(this, mapped);
					else if (value is Array)
					{
						var array = (Array)((Array)value).Clone();
						for (int i = 0; i < array.Length; i++)
						{
							object item = array.GetValue(i);
							if (item is Object && map.TryGetValue((Object)item, out mapped))
								array.SetValue(mapped, i);
						}
						f.SetValue(this, array);
					}
				}
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		private Quaternion localRot = Quaternion.identity;

		internal override void OnCloned()
		{
			children = new List<Transform>();
		}

		public Quaternion localRotation
		{
			get { return localRot; }
			set
			{
				float n = Mathf.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				localRot = n > 0 ? new Quaternion(value.x / n, value.y / n, value.z / n, value.w / n) : Quaternion.identity;
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler(x, y, z);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			Rotate(eulers.x, eulers.y, eulers.z, relativeTo);
		}

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Translate(new Vector3(x, y, z), relativeTo);
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(rotation) * direction;
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 0)
				rotation = Quaternion.LookRotation(direction, Vector3.up);
		}

		/// <summary>A descendant by a path of child names ("mover/roothandle/spine1").</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.children)
					if (child.name == part && !child.destroyed)
					{
						next = child;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeTime;
		internal int resumeFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal override void OnCloned()
		{
			awoken = false;
			started = false;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineHost.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return EngineHost.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			EngineHost.QueueInvoke(this, methodName, time);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
