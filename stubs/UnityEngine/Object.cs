// Stand-in for the Unity 4 engine (not Unity): its object model, Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with only the members that Glum Tom's scripts, the other stand-ins and host/ call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_Destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null); }
		/// <summary>
		/// The rotation argument is ignored in this stub, so the clone keeps the original's
		/// rotation, unlike Unity, which gives the copy the rotation passed in.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position); }
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target) { ((target as GameObject) ?? ((Component)target).gameObject).m_Kept = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Active = true, m_Asset, m_Kept;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.s_Objects.Add(this);
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeInHierarchy { get { return m_Active && (ReferenceEquals(transform.m_Parent, null) || transform.m_Parent.gameObject.activeInHierarchy); } }
		internal bool InScene { get { return !m_Destroyed && !transform.root.gameObject.m_Asset; } }

		public void SetActive(bool value)
		{
			m_Active = value;
			if(value) Engine.AwakeTree(this);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach(GameObject go in Engine.s_Objects)
				if(go.tag == tag && go.InScene && go.activeInHierarchy) return go;
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach(Component c in m_Components)
				if(type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : Component
		{
			if(!go.activeInHierarchy) return;
			foreach(Component c in go.m_Components)
				if(c is T) found.Add((T)c);
			foreach(Transform child in go.transform.m_Children)
				Collect(child.gameObject, found);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach(RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach(Type t in need.m_Types)
					if(t != null && GetComponent(t) == null) AddComponent(t);
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if(c is MonoBehaviour) Engine.Added((MonoBehaviour)c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_GameObject.GetComponentsInChildren<T>(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }
	}

	public class Transform : Component
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition;

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

		public Vector3 position
		{
			// World position is only the sum of the parents' local positions here, because this
			// stub has no rotation or scale, unlike Unity, which passes the local position through
			// each parent's full transform.
			get { return ReferenceEquals(m_Parent, null) ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
			set { m_LocalPosition = ReferenceEquals(m_Parent, null) ? value : value - m_Parent.position; }
		}

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 world = position;
				if(!ReferenceEquals(m_Parent, null)) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if(!ReferenceEquals(value, null)) value.m_Children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return ReferenceEquals(m_Parent, null) ? this : m_Parent.root; } }
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }

		public Transform FindChild(string name)
		{
			foreach(Transform child in m_Children)
				if(child.name == name) return child;
			return null;
		}

		/// <summary>
		/// This moves along the world axes in this stub, unlike Unity, whose Translate with no
		/// Space argument moves along the object's own rotated axes.
		/// </summary>
		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			System.Reflection.MethodInfo m = Engine.Method(GetType(), methodName, -1);
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
		}

		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvoke(this); }
	}
}
