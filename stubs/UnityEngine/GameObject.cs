// Stand-in for the Unity engine: GameObject (scene list, Find by name or tag, components,
// SendMessage, active state, Unity 3 shortcut properties).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// Every object of the scene; templates loaded from Resources are not in it.
		internal static readonly List<GameObject> s_scene = new List<GameObject>();

		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_active = true;
		internal bool m_inScene;
		readonly Transform m_transform;
		string m_tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			m_inScene = inScene;
			if (inScene) s_scene.Add(this);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return m_tag; } set { m_tag = value ?? "Untagged"; } }
		public int layer { get; set; }

		public bool active
		{
			get { return m_active; }
			set
			{
				if (m_active == value) return;
				m_active = value;
				if (m_destroyed) return;
				if (value) Host.Activated(this);
				else Host.Deactivated(this);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in m_transform.m_children.ToArray())
				child.gameObject.SetActiveRecursively(state);
		}

		// Active objects of the scene by name.
		public static GameObject Find(string name)
		{
			// This stub compares the whole name only. Unity's Find also reads a name containing
			// '/' as a path down the hierarchy.
			return s_scene.Find(go => go && go.m_active && go.name == name);
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// This stub accepts any tag string, so an unknown tag just gives null; Unity throws
			// when the tag is not defined in its tag list.
			return s_scene.Find(go => go && go.m_active && go.m_tag == tag);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (req.m_Type0 != null && GetComponent(req.m_Type0) is null) AddComponent(req.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			m_components.Add(c);
			// In this stub, Awake and OnEnable run inside this call only while Host is running a
			// frame; otherwise they wait for the next frame. Unity runs them inside AddComponent.
			if (c is MonoBehaviour mb && m_active && m_inScene) Host.Added(mb);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
				if (c is T t && !c.m_destroyed) return t;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			return null;
		}

		// Components on this object and its descendants; inactive objects are skipped unless asked.
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (go.m_destroyed) return;
			if (includeInactive || go.m_active)
				foreach (Component c in go.m_components)
					if (c is T t && !c.m_destroyed) list.Add(t);
			foreach (Transform child in go.m_transform.m_children)
				Collect(child.gameObject, includeInactive, list);
		}

		// Calls the method on every behaviour of this object that has it.
		public void SendMessage(string methodName) { Send(methodName, null, false); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }
		void Send(string methodName, object value, bool hasValue)
		{
			bool received = false;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour mb && mb)
					received |= Messages.Call(mb, methodName, value, hasValue, out _);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}
}
