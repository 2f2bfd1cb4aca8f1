// Stand-in for the Unity engine (not rebuilt here): objects, game objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string mName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		// A destroyed object compares equal to null and is false as a bool, as in Unity.
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneHierarchy(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			clone.transform.localPosition = source.transform.position;
			clone.transform.localRotation = source.transform.rotation;
			clone.AwakeHierarchy();
			return original is Component ? map[original] : clone;
		}

		static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, source.activeSelf, source.layer);
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			if (parent != null)
				go.transform.SetParentLocal(parent);
			foreach (Component c in source.components)
				if (!(c is Transform))
					map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform.children)
				CloneHierarchy(child.gameObject, go.transform, map);
			return go;
		}

		// Engine components copy all their data; the game's scripts copy their public fields, as
		// Unity's serialisation does. References into the cloned hierarchy point at the clone's parts.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Attributes are not read: a public field marked NonSerialized is still copied
					// and a private one marked SerializeField is not. A list or other non-Object
					// reference is shared with the source. Unity follows both attributes and gives
					// the clone its own copy of each serialised list.
					if ((!engine && !f.IsPublic) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (from is Behaviour)
				((Behaviour)to).enabled = ((Behaviour)from).enabled;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o is Material)
				return new Material((Material)o);
			if (!ReferenceEquals(o, null) && map.ContainsKey(o))
				return map[o];
			Array array = value as Array;
			if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		public static void Destroy(Object obj) { if (!ReferenceEquals(obj, null)) Host.pendingDestroy.Add(obj); }
		public static void DestroyObject(Object obj) { Destroy(obj); }

		public static void DestroyImmediate(Object obj)
		{
			if (obj is GameObject)
				((GameObject)obj).DestroyNow();
			else if (obj is Component && !obj.destroyed)
			{
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
			else
				obj.destroyed = true;
		}

		/// <summary>
		/// A child's whole root is kept here, unlike Unity, which only honours this for root
		/// objects and logs a warning for a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool mActiveSelf = true;
		internal bool keepOnLoad;
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true, 0) { }

		internal GameObject(string name, bool active, int layer)
		{
			this.name = name;
			mActiveSelf = active;
			this.layer = layer;
			Attach(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy { get { return mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal Component Attach(Component c)
		{
			c.mGameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = (T)Attach(new T());
			if (activeInHierarchy)
				Host.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T)
					return c as T;
			return null;
		}

		/// <summary>
		/// Only Awake is sent, and only on first activation, unlike Unity, which also calls
		/// OnEnable and OnDisable each time the object turns on or off.
		/// </summary>
		public void SetActive(bool value)
		{
			mActiveSelf = value;
			if (activeInHierarchy)
				AwakeHierarchy();
		}

		internal void AwakeHierarchy()
		{
			foreach (Component c in transform.GetComponentsInChildren<Component>())
				Host.Awake(c);
		}

		/// <summary>
		/// A message that no component handles is dropped silently, unlike Unity, whose SendMessage
		/// logs an error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				Host.Call(c, methodName, value);
		}

		/// <summary>
		/// Only whole names match, unlike Unity, which also takes a path such as "Parent/Child".
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// No script receives OnDestroy here, unlike Unity, which calls it on each destroyed
		/// script.
		/// </summary>
		internal void DestroyNow()
		{
			if (destroyed)
				return;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyNow();
			if (transform.parent != null)
				transform.parent.children.Remove(transform);
			foreach (Component c in components)
				c.destroyed = true;
			destroyed = true;
			Host.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool awoken, started;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public T GetComponent<T>() where T : class { return mGameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> found) where T : class
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
				return;
			foreach (Component c in t.gameObject.components)
				if (c is T)
					found.Add(c as T);
			foreach (Transform child in t.children)
				Collect(child, includeInactive, found);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		private Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
				if (child.name == name)
					return child;
			return null;
		}

		// Setting the parent keeps the world position and rotation, as in Unity.
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (mParent != null)
				mParent.children.Remove(this);
			mParent = value;
			if (value != null)
				value.children.Add(this);
		}

		public Vector3 lossyScale { get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * Vector3.Scale(mParent.lossyScale, localPosition); }
			set
			{
				if (mParent == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(mParent.rotation) * (value - mParent.position);
				Vector3 s = mParent.lossyScale;
				localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}
}
