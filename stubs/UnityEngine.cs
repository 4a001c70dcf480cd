// Stand-in for the Unity engine's core (UnityEngine): objects and components, the scene's lifecycle, coroutines,
// Invokes and the frame loop. Unity does not run here; the host (example/) drives this through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = source.copy(map, null);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map)
			{
				if (pair.Value is Component c)
				{
					c.remap(map);
				}
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.wake(clone);
			return (T)map[original];
		}

		/// <summary>
		/// Destruction takes effect at once, so the object equals null right after the call, while
		/// in Unity it stays alive until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			if (obj is GameObject go)
			{
				go.destroy();
				go.transform.setParent(null);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb)
				{
					Engine.turn(mb, false);
				}
				c.gameObject.components.Remove(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? (target as Component).gameObject).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.all)
			{
				if (go.activeInHierarchy)
				{
					Component c = go.components.FirstOrDefault(type.IsInstanceOfType);
					if (c != null)
					{
						return c;
					}
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene = true, kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = attach(new Transform());
			Engine.all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active != value)
			{
				active = value;
				Engine.wake(this);
			}
		}

		T attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = attach(new T());
			Engine.wake(this);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// This matches the whole name only, while Unity's Find also takes a path with '/' between
		/// names.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.all.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.all.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}

		internal GameObject copy(Dictionary<Object, Object> map, Transform parent)
		{
			var clone = new GameObject(name) { tag = tag, active = active };
			map[this] = clone;
			map[transform] = clone.transform;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			clone.transform.setParent(parent);
			foreach (Component c in components.Skip(1))
			{
				map[c] = clone.attach(c.copy());
			}
			foreach (Transform child in transform.children.ToList())
			{
				child.gameObject.copy(map, clone.transform);
			}
			return clone;
		}

		internal void destroy()
		{
			foreach (Transform child in transform.children.ToList())
			{
				child.gameObject.destroy();
			}
			destroyed = true;
			foreach (Component c in components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb)
				{
					Engine.turn(mb, false);
				}
			}
			Engine.all.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component copy()
		{
			// Every field is copied, private and unserialized ones too, and any list or other
			// plain object is shared with the original. Unity's Instantiate copies serialized
			// fields only and gives the clone its own lists.
			var clone = (Component)MemberwiseClone();
			if (clone is MonoBehaviour mb)
			{
				mb.awoken = mb.isOn = mb.started = false;
			}
			return clone;
		}

		/// <summary>
		/// Points a clone's references into the copied hierarchy at their copies, as Unity's Instantiate does.
		/// </summary>
		internal void remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(this);
					if (value is Object o && map.TryGetValue(o, out Object copy))
					{
						f.SetValue(this, copy);
					}
					else if (value is Object[] array)
					{
						var copied = (Object[])array.Clone();
						for (int i = 0; i < copied.Length; i++)
						{
							if (copied[i] != null && map.TryGetValue(copied[i], out Object c))
							{
								copied[i] = c;
							}
						}
						f.SetValue(this, copied);
					}
				}
			}
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				isEnabled = value;
				if (this is MonoBehaviour mb)
				{
					Engine.turn(mb, Engine.live(mb));
				}
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, isOn, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				// This returns null with nothing logged, while Unity logs an error when a
				// coroutine is started on an inactive object.
				return null;
			}
			var coroutine = new Coroutine { owner = this, routine = routine, frame = Engine.frame };
			Engine.coroutines.Add(coroutine);
			coroutine.step();
			return coroutine;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Engine.coroutines.RemoveAll(c => c.routine == routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Coroutine { owner = this, method = methodName, wait = time });
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal float wait;
		internal int frame;

		internal void step()
		{
			bool done = !routine.MoveNext();
			// Any other yielded value, such as an AsyncOperation or another coroutine, waits one
			// frame here, while Unity waits until that operation or coroutine is finished.
			wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			if (done)
			{
				Engine.coroutines.Remove(this);
			}
		}

		/// <summary>
		/// Counts down scaled time; a positive wait never ends while Time.timeScale is 0.
		/// </summary>
		internal bool due()
		{
			if (wait > 0)
			{
				if (Time.deltaTime == 0)
				{
					return false;
				}
				wait -= Time.deltaTime;
			}
			return wait <= 0.0001f;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public void SetParent(Transform value, bool worldPositionStays = true)
		{
			Vector3 world = position;
			setParent(value);
			if (worldPositionStays)
			{
				position = world;
			}
			Engine.wake(gameObject);
		}

		internal void setParent(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string name)
		{
			return children.FirstOrDefault(c => c.name == name);
		}

		/// <summary>
		/// Only the parents' positions add up and their rotation and scale are ignored, unlike
		/// Unity, where a child's world position goes through its parents' full transform.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// World rotation is the local one here, whatever the parents, while Unity combines them.
		/// forward and LookAt use the local rotation in the same way.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return localRotation * Vector3.forward; } }

		public void LookAt(Transform target)
		{
			Vector3 d = (target.position - position).normalized;
			localRotation = Quaternion.Euler(-Mathf.Asin(d.y) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	/// <summary>
	/// The host's handle on the engine: the scenes it can load, the frame loop and what a player or the device does.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>(), invokes = new List<Coroutine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int frame;
		internal static bool building, inFrame;
		internal static string pendingScene;
		internal static AsyncOperation loading;
		internal static KeyCode keyUp;

		public static IEnumerable<GameObject> objects { get { return all.ToList(); } }

		internal static bool live(MonoBehaviour mb)
		{
			return mb.gameObject.inScene && !mb.destroyed && mb.gameObject.activeInHierarchy && mb.enabled;
		}

		/// <summary>
		/// Brings an object and its children to the state their activity asks: Awake and OnEnable when they become
		/// active in the hierarchy, OnDisable (and their coroutines stopped) when they stop being.
		/// </summary>
		internal static void wake(GameObject go)
		{
			if (building || !go.inScene || go.destroyed)
			{
				return;
			}
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (!mb.awoken && go.activeInHierarchy && !mb.destroyed)
				{
					mb.awoken = true;
					send(mb, "Awake");
				}
				turn(mb, live(mb));
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				wake(child.gameObject);
			}
		}

		internal static void turn(MonoBehaviour mb, bool on)
		{
			if (mb.isOn == on)
			{
				return;
			}
			mb.isOn = on;
			if (!on)
			{
				coroutines.RemoveAll(c => c.owner == mb);
			}
			send(mb, on ? "OnEnable" : "OnDisable");
		}

		internal static void send(MonoBehaviour mb, string message, params object[] args)
		{
			var key = (mb.GetType(), message, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				}
				methods[key] = m;
			}
			try
			{
				// A message method returning IEnumerator, such as an IEnumerator Start, is called
				// but its body never runs, while Unity starts such a method as a coroutine.
				m?.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				// The exception escapes to the host and the rest of the frame is skipped, while
				// Unity logs an exception thrown by a message and goes on with the others.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static List<MonoBehaviour> running()
		{
			return all.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => mb.isOn).ToList();
		}

		internal static void load(string scene)
		{
			loading = null;
			foreach (GameObject go in all.Where(g => g.transform.parent == null && !g.kept).ToList())
			{
				Object.Destroy(go);
			}
			List<GameObject> before = all.ToList();
			building = true;
			try
			{
				scenes[scene]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in all.Except(before).Where(g => g.transform.parent == null).ToList())
			{
				wake(go);
			}
		}

		/// <summary>
		/// One frame of 1/30 s: Start, bodies moved by their velocity, Update, Invokes, coroutines, LateUpdate, the UI drawn.
		/// </summary>
		public static void Frame()
		{
			frame++;
			inFrame = true;
			Time.deltaTime = Time.smoothDeltaTime = Time.timeScale / 30f;
			foreach (MonoBehaviour mb in running())
			{
				if (!mb.started && mb.isOn)
				{
					mb.started = true;
					send(mb, "Start");
				}
			}
			// Bodies move once a frame, with no gravity, no collision and no FixedUpdate sent,
			// while Unity steps physics on a fixed timestep and calls FixedUpdate there.
			foreach (Rigidbody body in all.Where(g => g.activeInHierarchy && g.inScene).Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null).ToList())
			{
				body.transform.position += body.velocity * Time.deltaTime;
				body.transform.rotation = Quaternion.Euler(body.angularVelocity * (Time.deltaTime * Mathf.Rad2Deg)) * body.transform.rotation;
			}
			foreach (MonoBehaviour mb in running())
			{
				if (mb.isOn)
				{
					send(mb, "Update");
				}
			}
			foreach (Coroutine invoke in invokes.ToList())
			{
				if (invoke.owner.destroyed)
				{
					invokes.Remove(invoke);
				}
				else if (invoke.due())
				{
					invokes.Remove(invoke);
					send(invoke.owner, invoke.method);
				}
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.frame != frame && coroutines.Contains(c) && c.due())
				{
					c.step();
				}
			}
			foreach (MonoBehaviour mb in running())
			{
				if (mb.isOn)
				{
					send(mb, "LateUpdate");
				}
			}
			foreach (UI.Graphic graphic in running().OfType<UI.Graphic>())
			{
				graphic.draw();
			}
			if (loading != null && !loading.isDone)
			{
				loading.progress = Mathf.Min(0.9f, loading.progress + 0.3f);
				if (loading.progress >= 0.9f && loading.allowSceneActivation)
				{
					loading.progress = 1;
					loading.isDone = true;
					pendingScene = loading.scene;
				}
			}
			keyUp = KeyCode.None;
			inFrame = false;
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				load(scene);
			}
		}

		public static void Wait(float seconds)
		{
			for (int i = 0; i < Mathf.RoundToInt(seconds * 30); i++)
			{
				Frame();
			}
		}

		public static void MakePrefab(GameObject go)
		{
			go.inScene = false;
			all.Remove(go);
			foreach (Transform child in go.transform.children)
			{
				MakePrefab(child.gameObject);
			}
		}

		static void message(GameObject a, string name, object arg)
		{
			if (a.activeInHierarchy)
			{
				foreach (MonoBehaviour mb in a.components.OfType<MonoBehaviour>().ToList())
				{
					if (mb.isOn)
					{
						send(mb, name, arg);
					}
				}
			}
		}

		static void trigger(GameObject trigger, GameObject other, string name)
		{
			Collider own = trigger.GetComponent<Collider>(), theirs = other.GetComponent<Collider>();
			if (Time.timeScale > 0 && own != null && own.enabled && theirs != null && theirs.enabled && trigger.activeInHierarchy && other.activeInHierarchy)
			{
				message(trigger, name, theirs);
				message(other, name, own);
			}
		}

		/// <summary>
		/// Physics sends nothing while time stands still (Time.timeScale 0).
		/// </summary>
		public static void Enter(GameObject trigger, GameObject other)
		{
			Engine.trigger(trigger, other, "OnTriggerEnter");
		}

		public static void Stay(GameObject trigger, GameObject other)
		{
			Engine.trigger(trigger, other, "OnTriggerStay");
		}

		public static void Hit(GameObject obj, GameObject other)
		{
			if (Time.timeScale > 0 && obj.activeInHierarchy && other.activeInHierarchy)
			{
				message(obj, "OnCollisionEnter", new Collision { gameObject = other });
				message(other, "OnCollisionEnter", new Collision { gameObject = obj });
			}
		}

		public static void Broadcast(string name, object arg)
		{
			foreach (MonoBehaviour mb in running())
			{
				send(mb, name, arg);
			}
		}

		public static void LowMemory()
		{
			Application.lowMemoryRaise();
		}

		public static void PressKey(KeyCode key)
		{
			keyUp = key;
		}
	}
}
