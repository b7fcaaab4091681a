// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Transform,
// MonoBehaviour): plain objects in a scene list, no rendering. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of what the engine owns. A destroyed object compares equal to null and is false.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)(Object)Engine.Clone((GameObject)(Object)original, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject clone = Engine.Clone((GameObject)(Object)original, position);
			clone.transform.rotation = rotation;
			return (T)(Object)clone;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj as GameObject); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>A new object stands in the scene, as in Unity; Engine.Prefab keeps one out of it.</summary>
		public GameObject(string name = "GameObject", params Type[] components) : this(name, components.Contains(typeof(RectTransform)))
		{
			Engine.roots.Add(this);
			foreach (Type type in components.Where(t => t != typeof(RectTransform)))
				AddComponent(type);
		}

		internal GameObject(string name, bool rect)
		{
			this.name = name;
			transform = rect ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
		}

		/// <summary>A serialized field of a [Serializable] class is created here, as the inspector would.</summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			foreach (FieldInfo f in Engine.Serialized(type))
				if (f.GetValue(c) == null && Engine.IsSerializableClass(f.FieldType))
					f.SetValue(c, Activator.CreateInstance(f.FieldType, true));
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		/// <summary>Depth first, this object included, active objects only.</summary>
		public T GetComponentInChildren<T>()
		{
			return Engine.Tree(this).Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		/// <summary>Activating wakes what has not had Awake; deactivating sends OnDisable and ends coroutines.</summary>
		public void SetActive(bool value)
		{
			List<GameObject> disabled = Engine.Tree(this).Where(g => g.activeInHierarchy && !value).ToList();
			active = value;
			if (value)
				Engine.Wake(this);
			foreach (GameObject g in disabled)
				Engine.Send(g, "OnDisable");
			Engine.StopInactiveRoutines();
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.SceneObjects().Where(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	/// <summary>
	/// position is the world position; moving a transform moves its children with it.
	/// </summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Vector3 worldPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children)
					child.position += delta;
			}
		}

		public void SetParent(Transform newParent)
		{
			if (parent != null)
				parent.children.Remove(this);
			else if (newParent != null)
				Engine.roots.Remove(gameObject);
			parent = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			else
				Engine.roots.Add(gameObject);
		}

		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
		public void Translate(Vector3 translation) { position += rotation * translation; }
	}

	public class RectTransform : Transform { }

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }

		public void StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
