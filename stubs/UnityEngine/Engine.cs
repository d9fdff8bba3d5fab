// Stand-in for the Unity 4 engine (not Unity): the player loop that host/ drives. Scenes by index, Instantiate and
// Destroy, the messages (Awake, Start, FixedUpdate, Update, LateUpdate, ...), coroutines, Invoke timers and a small
// box physics (gravity, drag, forces, trigger and collision enter). A frame is 1/60 s of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Scene { public string name; public Action build; }
		class Invocation { public MonoBehaviour owner; public string method; public float due, rate; public int frame; }

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Scene> s_Scenes = new List<Scene>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<Invocation> s_Invokes = new List<Invocation>();
		static readonly List<Object> s_ToDestroy = new List<Object>();
		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static HashSet<(Collider, Collider)> s_Contacts = new HashSet<(Collider, Collider)>();
		internal static string s_PendingLevel;
		static bool s_Building;
		static int s_Frame, s_Step;
		static float s_FixedTime;
		static double s_Time;
		internal static int errors;

		public static bool QuitRequested { get; internal set; }

		public static void AddScene(string name, Action build) { s_Scenes.Add(new Scene { name = name, build = build }); }

		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.m_Asset = true;
			return go;
		}

		public static void Reset()
		{
			foreach(GameObject go in s_Objects) go.m_Destroyed = true;
			s_Objects.Clear(); s_Scenes.Clear(); s_Coroutines.Clear(); s_Invokes.Clear(); s_ToDestroy.Clear(); s_Contacts.Clear();
			s_PendingLevel = null; s_Frame = s_Step = 0; s_FixedTime = 0; s_Time = 0; errors = 0;
			QuitRequested = false;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
			Input.acceleration = Vector3.zero; Input.touchCount = 0; Input.s_Down.Clear();
			// The screen is a fixed 800 by 480 in this stub, where Unity reports the size of the
			// real display.
			Screen.width = 800; Screen.height = 480;
			Application.loadedLevel = 0;
			PlayerPrefs.Reset();
		}

		// The first scene, as the player starts it: no OnLevelWasLoaded.
		public static void LoadScene(string name) { Load(name, false); }

		static void Load(string name, bool loaded)
		{
			int level = s_Scenes.FindIndex(s => s.name == name);
			if(level < 0) { Debug.LogError("Level '" + name + "' is not in the build"); return; }
			foreach(GameObject go in s_Objects.ToArray())
				if(go.InScene && ReferenceEquals(go.transform.m_Parent, null) && !go.m_Kept) DestroyNow(go);
			Application.loadedLevel = level;
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			s_Building = true;
			try { s_Scenes[level].build(); }
			finally { s_Building = false; }
			foreach(GameObject go in s_Objects.ToArray()) AwakeOwn(go);
			if(loaded) Send("OnLevelWasLoaded", level);
		}

		public static void Run(float seconds)
		{
			for(int i = Mathf.RoundToInt(seconds * 60); i > 0 && !QuitRequested; i--) Frame();
		}

		public static void Frame()
		{
			s_Frame++;
			// Time.realtimeSinceStartup advances by a fixed 1/60 s each frame here, not by the
			// wall clock as in Unity, and it ignores timeScale.
			Time.realtimeSinceStartup += 1f / 60;
			foreach(MonoBehaviour b in Behaviours())
				if(!b.m_Started && b.enabled && Alive(b)) { b.m_Started = true; Call(b, "Start"); }

			s_FixedTime += Time.timeScale / 60;
			while(s_FixedTime >= Time.fixedDeltaTime - 0.0001f)
			{
				s_FixedTime -= Time.fixedDeltaTime;
				s_Step++;
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
				Physics();
				RunCoroutines(true);
			}

			Time.deltaTime = Time.timeScale / 60;
			s_Time += Time.timeScale / 60.0;
			Time.time = (float)s_Time;
			Each("Update");
			RunCoroutines(false);
			RunInvokes();
			Each("LateUpdate");

			// A sound that does not loop stops at the end of the frame it started in, so isPlaying
			// is true for one frame only; in Unity it plays for the length of its clip.
			foreach(AudioSource source in Find(typeof(AudioSource)))
				if(!source.loop) source.Stop();
			Input.s_Down.Clear();
			while(s_ToDestroy.Count > 0)
			{
				Object obj = s_ToDestroy[0];
				s_ToDestroy.RemoveAt(0);
				DestroyNow(obj);
			}
			if(s_PendingLevel != null)
			{
				string level = s_PendingLevel;
				s_PendingLevel = null;
				Load(level, true);
			}
		}

		public static void Pause(bool paused) { Send("OnApplicationPause", paused); }
		public static void Quit() { Send("OnApplicationQuit"); }

		public static Object[] Find(Type type)
		{
			List<Object> found = new List<Object>();
			foreach(GameObject go in s_Objects)
			{
				if(!go.InScene || !go.activeInHierarchy) continue;
				foreach(Component c in go.m_Components)
					if(type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}

		// ---------------- objects ----------------

		internal static void Added(MonoBehaviour b)
		{
			if(!s_Building && b.gameObject.InScene && b.gameObject.activeInHierarchy) Awake(b);
		}

		internal static void AwakeTree(GameObject go)
		{
			if(s_Building || !go.InScene || !go.activeInHierarchy) return;
			AwakeOwn(go);
			foreach(Transform child in go.transform.m_Children.ToArray()) AwakeTree(child.gameObject);
		}

		static void AwakeOwn(GameObject go)
		{
			if(!go.InScene || !go.activeInHierarchy) return;
			foreach(Component c in go.m_Components.ToArray())
				if(c is MonoBehaviour) Awake((MonoBehaviour)c);
		}

		static void Awake(MonoBehaviour b)
		{
			if(b.m_Awoken) return;
			b.m_Awoken = true;
			Call(b, "Awake");
		}

		internal static Object Clone(Object original, Vector3? position)
		{
			GameObject source = (original as GameObject) ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			foreach(KeyValuePair<Object, Object> pair in map)
				if(pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			AwakeTree(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.m_Active = source.m_Active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			foreach(Component c in source.m_Components)
			{
				if(c is Transform) continue;
				Component k = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(k);
				map[c] = k;
			}
			foreach(Transform child in source.transform.m_Children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// Like a Unity clone: public and [SerializeField] fields are copied, references into the original remapped.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			// A List or any other reference that is not an array or an Object is copied as the
			// same instance, so the original and the clone share it; Unity serializes such a field
			// into a fresh copy for the clone.
			for(Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly)
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			if(!ReferenceEquals(obj, null)) return map.ContainsKey(obj) ? map[obj] : obj;
			Array array = value as Array;
			if(array == null) return value;
			array = (Array)array.Clone();
			for(int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
			return array;
		}

		internal static void Destroy(Object obj)
		{
			if(!ReferenceEquals(obj, null)) s_ToDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if(obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if(go == null)
			{
				Component c = (Component)obj;
				c.m_GameObject.m_Components.Remove(c);
				c.m_Destroyed = true;
				return;
			}
			foreach(Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
			if(!ReferenceEquals(go.transform.m_Parent, null)) go.transform.m_Parent.m_Children.Remove(go.transform);
			foreach(Component c in go.m_Components) c.m_Destroyed = true;
			go.m_Destroyed = true;
			s_Objects.Remove(go);
		}

		// ---------------- messages ----------------

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach(Object c in Find(typeof(MonoBehaviour))) list.Add((MonoBehaviour)c);
			return list;
		}

		static bool Alive(MonoBehaviour b) { return !b.m_Destroyed && b.gameObject.InScene && b.gameObject.activeInHierarchy; }

		static void Each(string message)
		{
			foreach(MonoBehaviour b in Behaviours())
				if(b.m_Started && b.enabled && Alive(b)) Call(b, message);
		}

		static void Send(string message, params object[] args)
		{
			foreach(MonoBehaviour b in Behaviours())
				if(Alive(b)) Call(b, message, args);
		}

		static void SendTo(GameObject go, string message, object arg)
		{
			foreach(Component c in go.m_Components.ToArray())
				if(c is MonoBehaviour && Alive((MonoBehaviour)c)) Call((MonoBehaviour)c, message, arg);
		}

		internal static MethodInfo Method(Type type, string name, int arguments)
		{
			string key = type.FullName + "." + name + "/" + arguments;
			MethodInfo found;
			if(s_Methods.TryGetValue(key, out found)) return found;
			for(Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if(m.Name == name && (arguments < 0 || m.GetParameters().Length == arguments)) { found = m; break; }
			s_Methods[key] = found;
			return found;
		}

		static object Call(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), message, args.Length);
			if(m == null) return null;
			try { return m.Invoke(b, args.Length == 0 ? null : args); }
			catch(TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		internal static void Report(Exception e)
		{
			errors++;
			Console.WriteLine("Exception: " + e);
		}

		// ---------------- coroutines and Invoke ----------------

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { m_Owner = owner, m_Routine = routine, m_Name = name };
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			bool more;
			try { more = co.m_Routine.MoveNext(); }
			catch(Exception e) { Report(e); more = false; }
			if(!more) { co.m_Stopped = true; return; }
			co.m_Wait = co.m_Routine.Current;
			co.m_Frame = s_Frame;
			co.m_Step = s_Step;
			if(co.m_Wait is WaitForSeconds) co.m_Until = Time.time + ((WaitForSeconds)co.m_Wait).m_Seconds;
		}

		static void RunCoroutines(bool fixedStep)
		{
			foreach(Coroutine co in s_Coroutines.ToArray())
			{
				if(co.m_Stopped) continue;
				if(!Alive(co.m_Owner)) { co.m_Stopped = true; continue; }
				bool due = fixedStep
					? co.m_Wait is WaitForFixedUpdate && co.m_Step < s_Step
					: !(co.m_Wait is WaitForFixedUpdate) && co.m_Frame < s_Frame && (!(co.m_Wait is WaitForSeconds) || Due(co.m_Until));
				if(due) Step(co);
			}
			s_Coroutines.RemoveAll(co => co.m_Stopped);
		}

		// Waits end on the frame that reaches their time, float rounding aside.
		static bool Due(float time) { return Time.time >= time - 0.0001f; }

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach(Coroutine co in s_Coroutines)
				if(co.m_Owner == owner && (name == null || co.m_Name == name)) co.m_Stopped = true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float rate)
		{
			s_Invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, rate = rate, frame = s_Frame });
		}

		internal static void CancelInvoke(MonoBehaviour owner) { s_Invokes.RemoveAll(i => i.owner == owner); }

		static void RunInvokes()
		{
			foreach(Invocation i in s_Invokes.ToArray())
			{
				if(!s_Invokes.Contains(i) || i.frame >= s_Frame || !Due(i.due)) continue;
				if(i.rate > 0) { i.due += i.rate; i.frame = s_Frame; }
				else s_Invokes.Remove(i);
				if(Alive(i.owner)) Call(i.owner, i.method);
			}
		}

		// ---------------- physics ----------------

		static void Physics()
		{
			float dt = Time.fixedDeltaTime;
			foreach(Rigidbody body in Find(typeof(Rigidbody)))
			{
				Vector3 force = body.m_Force;
				ConstantForce constant = body.constantForce;
				if(constant != null && constant.enabled) force += constant.force;
				body.velocity += force / body.mass * dt;
				if(body.useGravity) body.velocity += new Vector3(0, -9.81f, 0) * dt;
				body.velocity *= Math.Max(0f, 1f - body.drag * dt);
				body.m_Force = Vector3.zero;
				body.transform.position += body.velocity * dt;
			}

			Object[] colliders = Find(typeof(Collider));
			HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < colliders.Length; i++)
				for(int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = (Collider)colliders[i], b = (Collider)colliders[j];
					if(a.m_Destroyed || b.m_Destroyed || (a.isTrigger && b.isTrigger)) continue;
					if(a.rigidbody == null && b.rigidbody == null) continue;
					bool overlap = Overlap(a, b, 0), was = s_Contacts.Contains((a, b));
					if(!overlap && !(was && Overlap(a, b, 0.01f))) continue;
					contacts.Add((a, b));
					bool solid = !a.isTrigger && !b.isTrigger;
					if(overlap && solid) Separate(a, b);
					// This stub has only the enter messages: a pair that stays in contact or parts
					// sends nothing, where Unity also sends OnCollisionStay/Exit and
					// OnTriggerStay/Exit.
					if(was) continue;
					if(solid) { SendTo(a.gameObject, "OnCollisionEnter", new Collision(b)); SendTo(b.gameObject, "OnCollisionEnter", new Collision(a)); }
					else { SendTo(a.gameObject, "OnTriggerEnter", b); SendTo(b.gameObject, "OnTriggerEnter", a); }
				}
			s_Contacts = contacts;
		}

		/// <summary>
		/// Any collider other than a BoxCollider counts as a one-unit cube here, where Unity keeps
		/// the shape of a sphere or capsule.
		/// </summary>
		static Vector3 Size(Collider c) { return c is BoxCollider ? ((BoxCollider)c).size : Vector3.one; }

		static bool Overlap(Collider a, Collider b, float margin)
		{
			// Boxes are axis-aligned and centred on the transform's position, and the transform's
			// rotation and scale take no part, unlike Unity.
			Vector3 pa = a.transform.position, pb = b.transform.position, sa = Size(a), sb = Size(b);
			for(int axis = 0; axis < 3; axis++)
				if(Math.Abs(pa[axis] - pb[axis]) >= (sa[axis] + sb[axis]) / 2 + margin) return false;
			return true;
		}

		// The moving body stops at the contact: pushed out along the axis of least overlap.
		static void Separate(Collider a, Collider b)
		{
			// When both colliders have a Rigidbody, only a is pushed out and stopped, where Unity
			// moves both bodies.
			Collider moving = a.rigidbody != null ? a : b, other = moving == a ? b : a;
			Vector3 pm = moving.transform.position, po = other.transform.position, sm = Size(moving), so = Size(other);
			int axis = 0;
			float least = float.MaxValue;
			for(int i = 0; i < 3; i++)
			{
				float depth = (sm[i] + so[i]) / 2 - Math.Abs(pm[i] - po[i]);
				if(depth < least) { least = depth; axis = i; }
			}
			pm[axis] += pm[axis] < po[axis] ? -least : least;
			moving.transform.position = pm;
			Vector3 velocity = moving.rigidbody.velocity;
			velocity[axis] = 0;
			moving.rigidbody.velocity = velocity;
		}
	}
}
