// Stand-in for the Unity engine: the object model (Object, Component, Behaviour), Instantiate
// with remapping of the copy's own references, Destroy at the end of the frame, the message calls
// by method name, and the attributes that go with them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool m_destroyed;
		internal bool m_dontDestroyOnLoad;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		// False for null and for destroyed objects.
		public static implicit operator bool(Object o) { return o is not null && !o.m_destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && m_destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj)
		{
			if (obj) Host.ScheduleDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (!target) return;
			target.m_dontDestroyOnLoad = true;
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go is not null) go.m_dontDestroyOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return Cloner.Clone(go);
			if (original is Component c)
			{
				GameObject copy = Cloner.Clone(c.gameObject);
				return copy.m_components[c.gameObject.m_components.IndexOf(c)];
			}
			Object o = original.CloneShallow();
			o.m_destroyed = false;
			return o;
		}

		// Components of active objects in the scene.
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in GameObject.s_scene.ToArray())
			{
				if (!go || !go.active) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_components)
					if (type.IsInstanceOfType(c) && c) found.Add(c);
			}
			return found.ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		internal Object CloneShallow() { return (Object)MemberwiseClone(); }
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject?.transform; } }
		public override string name
		{
			get { return m_gameObject is not null ? m_gameObject.name : base.name; }
			set { if (m_gameObject is not null) m_gameObject.name = value; else base.name = value; }
		}
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }

		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }

		public Camera camera { get { return m_gameObject.camera; } }
		public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }
		public AudioSource audio { get { return m_gameObject.audio; } }
		public Renderer renderer { get { return m_gameObject.renderer; } }
		public Animation animation { get { return m_gameObject.animation; } }

		// Called on a fresh copy made by Instantiate, before references are remapped.
		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (this is MonoBehaviour mb) Host.EnabledChanged(mb);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// This stub's attribute holds a single required type; Unity's attribute also has
		/// constructors taking two or three types, kept in m_Type1 and m_Type2.
		/// </summary>
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	// Calls a script method by name, as the engine's messages do.
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), List<MethodInfo>> s_cache = new Dictionary<(Type, string), List<MethodInfo>>();

		static List<MethodInfo> Find(Type type, string name)
		{
			if (s_cache.TryGetValue((type, name), out List<MethodInfo> list)) return list;
			list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition
						&& !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			s_cache[(type, name)] = list;
			return list;
		}

		public static bool Has(object target, string name) { return Find(target.GetType(), name).Count > 0; }

		// Calls the method with the value when it takes one, else without; false if there is none.
		public static bool Call(object target, string name, object value, bool hasValue, out object result)
		{
			result = null;
			List<MethodInfo> methods = Find(target.GetType(), name);
			MethodInfo pick = null;
			object[] args = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (hasValue && ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
				{ pick = m; args = new object[] { value }; break; }
				if (!hasValue && ps.Length == 0) { pick = m; args = new object[0]; break; }
			}
			if (pick == null)
				foreach (MethodInfo m in methods)
				{
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0) { pick = m; args = new object[0]; break; }
					if (!hasValue) { pick = m; args = new object[] { ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null }; break; }
				}
			if (pick == null) return false;
			// Here an exception from the script method is rethrown to the caller, so it also ends
			// the SendMessage loop or RunFrame that made the call; Unity logs exceptions thrown in
			// its callbacks and goes on with the other scripts.
			try { result = pick.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		public static object Call(object target, string name)
		{
			Call(target, name, null, false, out object result);
			return result;
		}
	}

	// Copies a GameObject with its children and components for Instantiate.
	internal static class Cloner
	{
		public static GameObject Clone(GameObject src)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			GameObject root = Copy(src, null, map, made);
			root.name = src.name + "(Clone)";
			Transform rt = root.transform;
			rt.m_localPosition = src.transform.position;
			rt.m_localRotation = src.transform.rotation;
			foreach (GameObject go in made)
				foreach (Component c in go.m_components)
					if (!(c is Transform)) Remap(c, map);
			foreach (GameObject go in made)
				if (go.active) Host.Activated(go);
			return root;
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject go = new GameObject(src.name, true);
			go.tag = src.tag;
			go.layer = src.layer;
			go.m_active = src.active;
			Transform st = src.transform, t = go.transform;
			t.m_localPosition = st.m_localPosition;
			t.m_localRotation = st.m_localRotation;
			t.m_localScale = st.m_localScale;
			if (parent is not null) { t.m_parent = parent; parent.m_children.Add(t); }
			map[src] = go;
			map[st] = t;
			made.Add(go);
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				// MemberwiseClone copies every field, private and non-serialized ones too, and
				// arrays or lists whose elements are not Objects stay shared with the original.
				// Unity's Instantiate copies serialized fields only, giving the copy its own
				// arrays and lists.
				Component n = (Component)c.CloneShallow();
				n.m_gameObject = go;
				n.OnCloned();
				go.m_components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in st.m_children.ToArray())
				if (!child.m_destroyed) Copy(child.gameObject, t, map, made);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.FieldType.IsValueType || f.IsInitOnly) continue;
					object v = f.GetValue(c);
					object n = RemapValue(v, map);
					if (!ReferenceEquals(n, v)) f.SetValue(c, n);
				}
		}

		static object RemapValue(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object n) ? n : v;
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(RemapValue(copy.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) copy.Add(RemapValue(e, map));
				return copy;
			}
			return v;
		}
	}
}
