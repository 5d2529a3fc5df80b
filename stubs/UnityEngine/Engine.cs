// Stand-in for the Unity engine (UnityEngine), which can't be had here: scenes of GameObjects
// with components, and the frame loop that calls the game's scripts in Unity's order. Nothing is
// rendered and physics is not simulated: a body moves by its velocity, and the host delivers
// touches itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: how each scene is built, the objects of the loaded scene,
	/// the input of the next frame, the log, and the frame itself.
	/// </summary>
	public static class Engine
	{
		public static Dictionary<string, Action> scenes;
		public static List<GameObject> objects;
		public static Action<string> output;
		public static bool mouseDown, escapeDown, quit;
		internal static List<GameObject> kept;
		internal static string nextLevel;
		static float fixedTime;
		static List<(FieldInfo, object)> firstValues;

		/// <summary>
		/// Starts as a new process would: every static field of the engine and the game goes back
		/// to its first value (objects to null, to be made anew).
		/// </summary>
		public static void Boot(Action<string> log)
		{
			firstValues ??= (from type in typeof(Engine).Assembly.GetTypes()
				where !type.ContainsGenericParameters
				from field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				where !field.IsLiteral && !field.IsInitOnly && field.Name != nameof(firstValues)
				select (field, field.FieldType.IsValueType || field.FieldType == typeof(string) ? field.GetValue(null) : null)).ToList();
			foreach (var (field, value) in firstValues)
				field.SetValue(null, value);
			scenes = new Dictionary<string, Action>();
			objects = new List<GameObject>();
			kept = new List<GameObject>();
			output = log;
		}

		/// <summary>
		/// Replaces the scene by a new one: objects kept with DontDestroyOnLoad stay.
		/// </summary>
		public static void Load(string level)
		{
			foreach (var old in objects.Except(kept))
				old.destroyed = true;
			objects = new List<GameObject>(kept);
			Application.loadedLevelName = level;
			output("-- scene " + level);
			scenes[level]();
			Wake();
		}

		/// <summary>
		/// Takes a GameObject out of the scene, to be copied by Instantiate.
		/// </summary>
		public static GameObject Prefab(GameObject prefab)
		{
			objects.Remove(prefab);
			return prefab;
		}

		/// <summary>
		/// One frame: Start, the fixed steps of 0.02 s of scaled time, the frame's events (clicks
		/// and touches), Update, coroutines, LateUpdate, then a requested scene load.
		/// </summary>
		public static void Frame(Action events = null)
		{
			for (bool any = true; any; )
			{
				any = false;
				foreach (var behaviour in Behaviours())
				{
					if (!behaviour.started && behaviour.isActiveAndEnabled)
					{
						behaviour.started = any = true;
						behaviour.Send("Start");
					}
				}
			}
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			for (fixedTime += Time.deltaTime; fixedTime > 0.0199f; fixedTime -= 0.02f)
			{
				Call("FixedUpdate");
				foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b).ToList())
				{
					var p = body.transform.position;
					body.transform.position = new Vector3(p.x + body.velocity.x * 0.02f, p.y + body.velocity.y * 0.02f, p.z);
				}
			}
			events?.Invoke();
			Call("Update");
			foreach (var behaviour in Behaviours())
			{
				if (behaviour.gameObject.activeInHierarchy)
					behaviour.StepCoroutines();
			}
			Call("LateUpdate");
			mouseDown = escapeDown = false;
			if (nextLevel != null)
			{
				var level = nextLevel;
				nextLevel = null;
				Load(level);
			}
		}

		internal static void Wake()
		{
			foreach (var behaviour in Behaviours())
			{
				if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.awoken = true;
					behaviour.Send("Awake");
				}
			}
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		static void Call(string method)
		{
			foreach (var behaviour in Behaviours())
			{
				if (behaviour.started && behaviour.isActiveAndEnabled)
					behaviour.Send(method);
			}
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		static GameObject Owner(Object o) => o as GameObject ?? ((Component)o).gameObject;

		public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(Owner(target));

		public static void Destroy(Object target)
		{
			var owner = Owner(target);
			owner.destroyed = true;
			Engine.objects.Remove(owner);
			Engine.kept.Remove(owner);
		}

		public static Object[] FindObjectsOfType(Type type) =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();

		/// <summary>
		/// Copies a prefab's components, fields and all, into a new scene object "name(Clone)".
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var prefab = (GameObject)original;
			var copy = new GameObject(prefab.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.localScale = prefab.transform.localScale;
			foreach (var component in prefab.components.Skip(1))
				copy.Attach((Component)component.MemberwiseClone());
			Engine.Wake();
			return copy;
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool wasActive = activeSelf;
			activeSelf = value;
			if (value && !wasActive)
				Engine.Wake();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the method on every script of the object; one with no parameter gets no value.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Send(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		public List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		List<IEnumerator> routines;

		/// <summary>
		/// Runs the routine to its first yield, then once a frame after Update: a yielded
		/// WaitForSeconds holds it for that much scaled time, anything else for one frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			(routines ??= new List<IEnumerator>()).Add(routine);
			Advance(routine);
		}

		internal void StepCoroutines()
		{
			if (routines == null)
				return;
			foreach (var routine in routines.ToList())
			{
				if (!(routine.Current is WaitForSeconds wait && Time.time < wait.due))
					Advance(routine);
			}
		}

		void Advance(IEnumerator routine)
		{
			if (!routine.MoveNext())
				routines.Remove(routine);
			else if (routine.Current is WaitForSeconds wait)
				wait.due = Time.time + wait.seconds;
		}

		internal void Send(string methodName, object value = null)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}
