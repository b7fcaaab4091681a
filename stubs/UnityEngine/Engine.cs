// Stand-in for the Unity engine's player loop: the scene, Instantiate and Destroy, Awake and Start,
// the frame (FixedUpdate, physics step, Update, coroutines, destroys) and coroutines. The host
// builds the scene, keeps its prefabs out of it with Prefab, and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The scene's root objects; a prefab is an object outside this list.</summary>
		public static List<GameObject> roots = new List<GameObject>();
		/// <summary>Seconds of one frame at timeScale 1; one physics step a frame.</summary>
		public static float frameTime = 0.02f;
		public static int frameCount;
		internal static float realtime;
		static List<GameObject> doomed = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
			public int frame;
		}

		public static GameObject Prefab(GameObject prefab)
		{
			roots.Remove(prefab);
			return prefab;
		}

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject))
					yield return g;
		}

		/// <summary>Active scene objects, depth first.</summary>
		public static List<GameObject> SceneObjects()
		{
			return roots.ToList().SelectMany(Tree).Where(g => g.activeInHierarchy).ToList();
		}

		internal static IEnumerable<FieldInfo> Serialized(Type type)
		{
			for (; type != typeof(Component) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(Members | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)))
						yield return f;
		}

		internal static bool IsSerializableClass(Type type)
		{
			return type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type != typeof(string) && !typeof(IEnumerable).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type);
		}

		/// <summary>
		/// Copies the object, its children and its components' serialized fields, as Unity does:
		/// references inside the copied tree point at the copies. Awake runs at once.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3? position)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(original, map);
			clone.name = original.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform))
					foreach (FieldInfo f in Serialized(pair.Key.GetType()))
						f.SetValue(pair.Value, Copy(f.GetValue(pair.Key), map));
			roots.Add(clone);
			if (position.HasValue)
				clone.transform.position = position.Value;
			Wake(clone);
			return clone;
		}

		static GameObject CloneTree(GameObject original, Dictionary<object, object> map)
		{
			var clone = new GameObject(original.name, original.transform is RectTransform);
			clone.tag = original.tag;
			clone.active = original.active;
			clone.transform.position = original.transform.position;
			clone.transform.localScale = original.transform.localScale;
			clone.transform.rotation = original.transform.rotation;
			map[original] = clone;
			map[original.transform] = clone.transform;
			foreach (Component c in original.components.Skip(1))
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in original.transform.children)
				CloneTree(child.gameObject, map).transform.SetParent(clone.transform);
			return clone;
		}

		static object Copy(object value, Dictionary<object, object> map)
		{
			if (value is Object && map.TryGetValue(value, out object mapped))
				return mapped;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Copy(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Copy(item, map));
				return copy;
			}
			if (value != null && IsSerializableClass(value.GetType()))
				return typeof(object).GetMethod("MemberwiseClone", Members).Invoke(value, null);
			return value;
		}

		internal static void Destroy(GameObject obj)
		{
			if (obj)
				doomed.Add(obj);
		}

		/// <summary>
		/// Awake for every behaviour of an active scene object that has not had it; an audio source
		/// set to play on awake starts.
		/// </summary>
		internal static void Wake(GameObject root)
		{
			if (!roots.Contains(Root(root)))
				return;
			foreach (GameObject g in Tree(root).Where(g => g.activeInHierarchy).ToList())
				foreach (Component c in g.components.Where(c => !c.awoken).ToList())
				{
					c.awoken = true;
					if (c is MonoBehaviour b)
						Send(b, "Awake");
					else if (c is AudioSource source && source.playOnAwake && source.clip)
						source.Play();
				}
		}

		static GameObject Root(GameObject g)
		{
			while (g.transform.parent != null)
				g = g.transform.parent.gameObject;
			return g;
		}

		internal static void Send(GameObject g, string message)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList())
				Send(b, message);
		}

		static object Send(MonoBehaviour b, string message)
		{
			var key = (b.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, Members | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				messages[key] = method;
			}
			try
			{
				return method?.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				// A script's exception is rethrown with its own stack and ends the frame, unlike
				// Unity, which logs it and goes on with the other scripts.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return SceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			if (Step(routine))
				routines.Add(routine);
		}

		static bool Step(Routine routine)
		{
			if (!routine.body.MoveNext())
				return false;
			// Only WaitForSeconds delays a routine; any other yielded value, a nested IEnumerator
			// included, resumes it next frame, whereas Unity waits for a yielded coroutine to
			// finish.
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wake = Time.time + (wait != null ? wait.seconds : 0f);
			routine.frame = frameCount;
			return true;
		}

		internal static void StopInactiveRoutines()
		{
			routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
		}

		/// <summary>
		/// One frame: Start where due, FixedUpdate and the physics step (not at timeScale 0),
		/// Update, coroutines, then the frame's destroys.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			realtime += frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject root in roots.ToList())
				Wake(root);
			if (Time.timeScale > 0f)
			{
				// FixedUpdate and one physics step run exactly once a frame on the frame's scaled
				// time, unlike Unity, which runs them zero or more times a frame on its own fixed
				// timestep.
				Run("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Run("Update");
			foreach (Routine routine in routines.ToList())
				if (routines.Contains(routine) && routine.frame < frameCount && Time.time + 0.0001f >= routine.wake && !Step(routine))
					routines.Remove(routine);
			foreach (GameObject g in doomed.ToList())
			{
				g.transform.parent?.children.Remove(g.transform);
				foreach (GameObject part in Tree(g).ToList())
				{
					part.destroyed = true;
					part.components.ForEach(c => c.destroyed = true);
					roots.Remove(part);
				}
			}
			doomed.Clear();
			StopInactiveRoutines();
		}

		static void Run(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.gameObject.activeInHierarchy || b.destroyed)
					continue;
				if (!b.started)
				{
					b.started = true;
					if (Send(b, "Start") is IEnumerator routine)
						StartRoutine(b, routine);
				}
				Send(b, message);
			}
		}
	}
}
