// Stand-in for the Unity engine's player loop and object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform). Engine is the host's handle: it builds the scenes that the
// host registers and runs the frames in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string SceneName;
		public static bool QuitRequested;

		internal static List<GameObject> Objects = new List<GameObject>();
		internal static double Now;
		internal static int FrameCount;
		internal static bool Building;
		internal static string PendingScene;
		internal static string GuiPressed;
		internal static List<Routine> Routines = new List<Routine>();
		internal static List<(MonoBehaviour owner, string method, double due)> Invokes = new List<(MonoBehaviour, string, double)>();
		internal static List<(GameObject target, double due)> Destroys = new List<(GameObject, double)>();
		static HashSet<(Collider, Collider)> mContacts = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> mMethods = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset()
		{
			Objects.Clear();
			Routines.Clear();
			Invokes.Clear();
			Destroys.Clear();
			mContacts.Clear();
			Now = 0;
			FrameCount = 0;
			PendingScene = null;
			QuitRequested = false;
			Application.targetFrameRate = -1;
			Input.Clear();
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject go in Objects.ToArray())
			{
				if (go.transform.parent == null && !go.mKeep)
				{
					DestroyNow(go);
				}
			}
			Objects.RemoveAll(go => go.mDestroyed);
			Console.WriteLine("[scene] " + name);
			SceneName = name;
			Building = true;
			Scenes[name]();
			Building = false;
			foreach (GameObject go in Objects.ToArray())
			{
				if (go.transform.parent == null)
				{
					Wake(go);
				}
			}
		}

		public static void Run(float seconds)
		{
			double end = Now + seconds;
			while (Now + 1e-6 < end && !QuitRequested)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			FrameCount++;
			// Each frame is a fixed step of 1/targetFrameRate seconds, or 1/30 when no rate is
			// set, however much real time passes. Unity measures deltaTime from the real frame
			// time.
			Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			Now += Time.deltaTime;

			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.mAwoken && !b.mStarted)
				{
					b.mStarted = true;
					Call(b, "Start");
				}
			}
			foreach (GameObject go in Live())
			{
				// Bodies here only move by their velocity, with no gravity, forces or collisions,
				// unlike Unity's physics.
				Rigidbody body = go.GetComponent<Rigidbody>();
				if ((object)body != null)
				{
					Vector3 velocity = body.velocity;
					velocity.y = (body.constraints & RigidbodyConstraints.FreezePositionY) != 0 ? 0 : velocity.y;
					go.transform.position += velocity * Time.deltaTime;
				}
			}
			Triggers();
			Message("Update");
			foreach (Routine r in Routines.ToArray())
			{
				if (!r.owner.Running)
				{
					Routines.Remove(r);
				}
				else if (r.frame < FrameCount && Now + 1e-6 >= r.due)
				{
					r.Step();
				}
			}
			foreach (var invoke in Invokes.ToArray())
			{
				if (invoke.owner.gameObject.mDestroyed || Now + 1e-6 >= invoke.due)
				{
					Invokes.Remove(invoke);
					if (!invoke.owner.gameObject.mDestroyed)
					{
						Call(invoke.owner, invoke.method);
					}
				}
			}
			Message("LateUpdate");
			// OnGUI runs once per frame here, while Unity calls it several times per frame: once
			// for layout and again for repaint and for each input event.
			Message("OnGUI");
			for (int i = 0; i < Destroys.Count; i++)
			{
				if (Now + 1e-6 >= Destroys[i].due)
				{
					GameObject target = Destroys[i].target;
					Destroys.RemoveAt(i--);
					DestroyNow(target);
				}
			}
			Objects.RemoveAll(go => go.mDestroyed);
			GuiPressed = null;
			Input.EndFrame();
			if (PendingScene != null)
			{
				string name = PendingScene;
				PendingScene = null;
				LoadScene(name);
			}
		}

		/// <summary>The host's click: the named active object is a button, else an IMGUI label.</summary>
		public static void Click(string name)
		{
			GameObject button = GameObject.Find(name);
			if (button == null)
			{
				GuiPressed = name;
				return;
			}
			for (Transform t = button.transform; t != null; t = t.parent)
			{
				foreach (Component c in t.gameObject.mComponents.ToArray())
				{
					if (c is MonoBehaviour && (Method(c.GetType(), "OnButtonClick") != null || Method(c.GetType(), "OnClickButton") != null))
					{
						Call(c, "OnButtonClick", button);
						Call(c, "OnClickButton", button);
						return;
					}
				}
			}
		}

		public static void Background()
		{
			Message("OnApplicationPause", true);
			Message("OnApplicationPause", false);
		}

		internal static IEnumerable<GameObject> Live()
		{
			return Objects.Where(go => go.Live && go.activeInHierarchy).ToArray();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(go => go.mComponents.OfType<MonoBehaviour>().Where(b => b.enabled)).ToArray();
		}

		static void Message(string method, params object[] args)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.mStarted && !b.gameObject.mDestroyed)
				{
					Call(b, method, args);
				}
			}
		}

		static void Triggers()
		{
			List<Collider> colliders = Live().SelectMany(go => go.mComponents.OfType<Collider>().Where(c => c.enabled)).ToList();
			bool[] bodies = colliders.Select(c => c.GetComponentInParent<Rigidbody>() != null).ToArray();
			HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				Collider a = colliders[i];
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider b = colliders[j];
					// Any two overlapping colliders get OnTriggerEnter if either has a Rigidbody
					// above it. They are judged as boxes from position and lossyScale, with no
					// trigger flag checked. OnTriggerStay and OnTriggerExit are never sent, unlike
					// in Unity.
					if ((!bodies[i] && !bodies[j]) || !Overlap(a.transform, b.transform))
					{
						continue;
					}
					contacts.Add((a, b));
					if (!mContacts.Contains((a, b)))
					{
						SendAll(a.gameObject, "OnTriggerEnter", b);
						SendAll(b.gameObject, "OnTriggerEnter", a);
					}
				}
			}
			mContacts = contacts;
		}

		static bool Overlap(Transform a, Transform b)
		{
			Vector3 d = a.position - b.position, size = a.lossyScale + b.lossyScale;
			return Math.Abs(d.x) * 2 < Math.Abs(size.x) && Math.Abs(d.y) * 2 < Math.Abs(size.y) && Math.Abs(d.z) * 2 < Math.Abs(size.z);
		}

		internal static void SendAll(GameObject go, string method, params object[] args)
		{
			foreach (MonoBehaviour b in go.mComponents.OfType<MonoBehaviour>().ToArray())
			{
				if (b.mAwoken && !go.mDestroyed)
				{
					Call(b, method, args);
				}
			}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!mMethods.TryGetValue((type, name), out MethodInfo m))
			{
				m = mMethods[(type, name)] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return m;
		}

		internal static void Call(Component target, string name, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m != null && m.GetParameters().Length == args.Length)
			{
				try
				{
					m.Invoke(target, args);
				}
				catch (TargetInvocationException e)
				{
					Print(target, name, e.InnerException);
				}
			}
		}

		internal static void Print(Component target, string method, Exception e)
		{
			Console.WriteLine("[exception] " + target.GetType().Name + "." + method + ": " + e.GetType().Name + ": " + e.Message);
		}

		/// <summary>Awake (and OnEnable) for every script of a live, active hierarchy that has not had it.</summary>
		internal static void Wake(GameObject go)
		{
			if (Building || !go.Live || !go.activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour b in go.mComponents.OfType<MonoBehaviour>().ToArray())
			{
				if (!b.mAwoken)
				{
					b.mAwoken = true;
					Call(b, "Awake");
					if (b.enabled)
					{
						Call(b, "OnEnable");
					}
				}
			}
			foreach (Transform child in go.transform.mChildren.ToArray())
			{
				Wake(child.gameObject);
			}
		}

		internal static void DestroyNow(GameObject go)
		{
			if (go.mDestroyed)
			{
				return;
			}
			go.mDestroyed = true;
			foreach (Transform child in go.transform.mChildren.ToArray())
			{
				DestroyNow(child.gameObject);
			}
			// Scripts get OnDestroy but no OnDisable, which Unity calls first on an enabled script
			// of an active object.
			foreach (MonoBehaviour b in go.mComponents.OfType<MonoBehaviour>())
			{
				if (b.mAwoken)
				{
					Call(b, "OnDestroy");
				}
			}
			go.transform.mParent?.mChildren.Remove(go.transform);
		}

		/// <summary>Clones a hierarchy: new components, public fields copied, inner references remapped.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<Component> sources = new List<Component>();
			GameObject copy = CloneTree(original, null, map, sources);
			foreach (Component source in sources)
			{
				bool engine = source.GetType().Assembly == typeof(Engine).Assembly;
				// Only public instance fields are copied, while Unity also copies private fields
				// marked SerializeField.
				foreach (FieldInfo f in source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					f.SetValue(map[source], Remap(f.GetValue(source), map, engine));
				}
			}
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> map, List<Component> sources)
		{
			GameObject go = new GameObject(original.name);
			go.tag = original.tag;
			go.mActive = original.mActive;
			Transform from = original.transform, to = go.transform;
			to.mLocalPosition = from.mLocalPosition;
			to.mLocalRotation = from.mLocalRotation;
			to.mLocalScale = from.mLocalScale;
			to.mParent = parent;
			parent?.mChildren.Add(to);
			map[original] = go;
			map[from] = to;
			foreach (Component c in original.mComponents)
			{
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					go.Attach(n);
					map[c] = n;
					sources.Add(c);
				}
			}
			foreach (Transform child in from.mChildren)
			{
				CloneTree(child.gameObject, to, map, sources);
			}
			return go;
		}

		static object Remap(object value, Dictionary<object, object> map, bool engine)
		{
			if (value is Material m && engine)
			{
				return new Material(m);
			}
			if (value is Object && map.TryGetValue(value, out object inner))
			{
				return inner;
			}
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Remap(array.GetValue(i), map, engine), i);
				}
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(Remap(item, map, engine));
				}
				return copy;
			}
			return value;
		}
	}

	/// <summary>A running coroutine: resumed once its WaitForSeconds is due, or the next frame.</summary>
	internal class Routine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal int frame;
		internal double due;

		internal void Step()
		{
			try
			{
				if (!body.MoveNext())
				{
					Engine.Routines.Remove(this);
					return;
				}
			}
			catch (Exception e)
			{
				Engine.Routines.Remove(this);
				Engine.Print(owner, "coroutine", e);
				return;
			}
			frame = Engine.FrameCount;
			// Only WaitForSeconds delays a routine. Any other yielded value, a nested IEnumerator
			// included, resumes next frame, while Unity runs a nested coroutine to its end first.
			due = body.Current is WaitForSeconds w ? Engine.Now + w.mSeconds : 0;
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		internal virtual bool Dead
		{
			get { return false; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.Dead, bNull = (object)b == null || b.Dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		/// <summary>
		/// Only a GameObject can be cloned here; a component throws InvalidCastException, while
		/// Unity clones its GameObject and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject copy = Engine.Clone((GameObject)original);
			Engine.Wake(copy);
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		public static void Destroy(Object target, float t = 0)
		{
			// Only GameObjects are destroyed here; a component passed in is ignored, unlike in
			// Unity, which removes that component.
			if (target is GameObject go && !go.mDestroyed)
			{
				Engine.Destroys.Add((go, Engine.Now + t));
			}
		}

		/// <summary>
		/// A component passed here throws InvalidCastException, while Unity keeps the component's
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).mKeep = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.Live().SelectMany(go => go.mComponents.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> mComponents = new List<Component>();
		internal bool mActive = true, mDestroyed, mKeep, mPrefab;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.Objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)mComponents[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		internal override bool Dead
		{
			get { return mDestroyed; }
		}

		internal bool Live
		{
			get { return !mDestroyed && !transform.root.gameObject.mPrefab; }
		}

		internal bool activeInHierarchy
		{
			get { return mActive && (transform.mParent == null || transform.mParent.gameObject.activeInHierarchy); }
		}

		/// <summary>Host: marks an object as a prefab, outside the scene.</summary>
		public void MakePrefab()
		{
			mPrefab = true;
		}

		public void SetActive(bool value)
		{
			mActive = value;
			// Deactivating calls no OnDisable, and reactivating an object that has already woken
			// calls no OnEnable, unlike Unity, which calls them on each change.
			Engine.Wake(this);
		}

		internal void Attach(Component c)
		{
			c.mGameObject = this;
			mComponents.Add(c);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			Engine.Wake(this);
			return c;
		}

		public T GetComponent<T>()
		{
			return mComponents.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.mChildren)
			{
				if (found == null && child.gameObject.activeInHierarchy)
				{
					found = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		public void SendMessage(string method, object value)
		{
			// A method that no script has is skipped silently, while Unity's SendMessage logs an
			// error by default.
			Engine.SendAll(this, method, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.Live().FirstOrDefault(go => go.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.Live().FirstOrDefault(go => go.tag == tag);
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject
		{
			get { return mGameObject; }
		}

		public Transform transform
		{
			get { return mGameObject.transform; }
		}

		public string tag
		{
			get { return mGameObject.tag; }
		}

		public override string name
		{
			get { return mGameObject.name; }
		}

		internal override bool Dead
		{
			get { return mGameObject.mDestroyed; }
		}

		public T GetComponent<T>()
		{
			return mGameObject.GetComponent<T>();
		}

		internal T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.mParent)
			{
				T found = t.gameObject.GetComponent<T>();
				if ((object)found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken, mStarted;

		internal bool Running
		{
			get { return !mGameObject.mDestroyed && mGameObject.activeInHierarchy; }
		}

		public void StartCoroutine(IEnumerator routine)
		{
			if (Running)
			{
				Routine r = new Routine { owner = this, body = routine };
				Engine.Routines.Add(r);
				r.Step();
			}
		}

		public void StopAllCoroutines()
		{
			Engine.Routines.RemoveAll(r => r.owner == this);
		}

		public void Invoke(string method, float delay)
		{
			Engine.Invokes.Add((this, method, Engine.Now + delay));
		}
	}

	public class Transform : Component
	{
		internal Vector3 mLocalPosition, mLocalScale = new Vector3(1, 1, 1);
		internal Quaternion mLocalRotation = Quaternion.identity;
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();

		internal Transform root
		{
			get { return mParent == null ? this : mParent.root; }
		}

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				mParent?.mChildren.Remove(this);
				mParent = value;
				mParent?.mChildren.Add(this);
				position = p;
				rotation = r;
				mLocalScale = mParent == null ? s : Vector3.Divide(s, mParent.lossyScale);
			}
		}

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.position + mParent.rotation * Vector3.Multiply(mParent.lossyScale, mLocalPosition); }
			set { mLocalPosition = mParent == null ? value : Vector3.Divide(Quaternion.Inverse(mParent.rotation) * (value - mParent.position), mParent.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localScale
		{
			get { return mLocalScale; }
			set { mLocalScale = value; }
		}

		internal Vector3 lossyScale
		{
			get { return mParent == null ? mLocalScale : Vector3.Multiply(mParent.lossyScale, mLocalScale); }
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
		}

		public void Rotate(float x, float y, float z)
		{
			mLocalRotation = mLocalRotation * Quaternion.Euler(x, y, z);
		}

		public void Rotate(Vector3 angles)
		{
			Rotate(angles.x, angles.y, angles.z);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
