// Stand-in for the Unity engine: the host's side. The engine's player loop is replaced by
// Host.RunFrame, which a program or test calls once per frame; Host also keeps what the game
// asked of the engine (levels, quit, GUI drawn, web requests, movies) so the host can read it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Host
	{
		internal sealed class PendingInvoke
		{
			public readonly MonoBehaviour target;
			public readonly string method;
			public readonly float due;
			public PendingInvoke(MonoBehaviour target, string method, float due) { this.target = target; this.method = method; this.due = due; }
		}

		internal static readonly List<PendingInvoke> s_invokes = new List<PendingInvoke>();
		internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<MonoBehaviour> s_pendingAwake = new List<MonoBehaviour>();
		static readonly List<Object> s_destroys = new List<Object>();
		static bool s_inFrame;
		static bool s_resumePending;
		static string s_prefsFile;
		static string s_resourcesFolder;

		public static readonly List<string> LevelsLoaded = new List<string>();
		public static string LastLevelLoaded { get { return LevelsLoaded.Count > 0 ? LevelsLoaded[LevelsLoaded.Count - 1] : null; } }
		public static bool QuitRequested { get; set; }
		// What OnGUI drew in the last frame: label texts, texture names and the GUI.color and Rect of each texture.
		public static readonly List<string> GuiLabels = new List<string>();
		public static readonly List<string> GuiTextures = new List<string>();
		public static readonly List<Color> GuiTextureColors = new List<Color>();
		public static readonly List<Rect> GuiTextureRects = new List<Rect>();
		// URLs of every WWW made, and every movie played, in order.
		public static readonly List<string> WwwRequests = new List<string>();
		public static readonly List<string> MoviesPlayed = new List<string>();

		public static string PrefsFile
		{
			get
			{
				if (s_prefsFile == null)
				{
					string env = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
					s_prefsFile = !string.IsNullOrEmpty(env) ? env : Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game", "PlayerPrefs.txt");
				}
				return s_prefsFile;
			}
			set { s_prefsFile = value; PlayerPrefs.Load(); }
		}

		public static string ResourcesFolder
		{
			get
			{
				return s_resourcesFolder ??= FindResources(Directory.GetCurrentDirectory()) ?? FindResources(AppContext.BaseDirectory)
					?? FindResources(SourceFolder()) ?? Path.Combine(Directory.GetCurrentDirectory(), "Resources");
			}
			set { s_resourcesFolder = value; Resources.s_templates.Clear(); }
		}
		// Builds put elsewhere (--artifacts-path) still find the repo's Resources/ from where this file was built.
		static string SourceFolder([CallerFilePath] string file = "") { return Path.GetDirectoryName(file); }
		static string FindResources(string start)
		{
			if (string.IsNullOrEmpty(start)) return null;
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
			{
				if (d.Name == "Resources") return d.FullName;
				string sub = Path.Combine(d.FullName, "Resources");
				if (Directory.Exists(sub)) return sub;
			}
			return null;
		}

		// Destroys every object at once (no callbacks) and clears the engine's state, except PlayerPrefs.
		public static void Reset()
		{
			foreach (GameObject go in GameObject.s_scene)
				MarkDestroyed(go);
			GameObject.s_scene.Clear();
			s_invokes.Clear();
			s_coroutines.Clear();
			s_pendingAwake.Clear();
			s_destroys.Clear();
			s_resumePending = false;
			s_inFrame = false;
			Time.Reset();
			Input.Reset();
			Screen.width = 960;
			Screen.height = 640;
			Application.platform = Application.DefaultPlatform();
			LevelsLoaded.Clear();
			QuitRequested = false;
			ClearGui();
			WwwRequests.Clear();
			MoviesPlayed.Clear();
			Resources.s_templates.Clear();
			QualitySettings.SetQualityLevel(QualitySettings.DefaultLevel);
		}

		// Forgets what OnGUI drew and restores the GUI colour, before each frame's OnGUI and on Reset.
		static void ClearGui()
		{
			GuiLabels.Clear();
			GuiTextures.Clear();
			GuiTextureColors.Clear();
			GuiTextureRects.Clear();
			GUI.color = Color.white;
		}

		// Destroys every object not kept by DontDestroyOnLoad, as loading a level does, and
		// restarts Time.timeSinceLevelLoad; the host then builds the level that was asked for.
		public static void UnloadLevel()
		{
			foreach (GameObject go in GameObject.s_scene.ToArray())
				if (go && go.transform.parent is null && !go.m_dontDestroyOnLoad) DestroyNow(go);
			Time.timeSinceLevelLoad = 0f;
		}

		public static void RunFrames(int count, float deltaTime)
		{
			for (int i = 0; i < count; i++) RunFrame(deltaTime);
		}

		public static void RunFrame(float deltaTime)
		{
			s_inFrame = true;
			try
			{
				Time.Advance(deltaTime);
				FlushAwake();
				if (s_resumePending)
				{
					s_resumePending = false;
					Send("OnApplicationPause", false, true);
				}
				foreach (MonoBehaviour mb in Running())
					if (Runs(mb) && mb.m_awoken && !mb.m_started)
					{
						mb.m_started = true;
						if (Messages.Call(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
					}
				Call("Update");
				RunInvokes();
				RunCoroutines();
				foreach (GameObject go in GameObject.s_scene.ToArray())
					if (go && go.m_active)
						foreach (Component c in go.m_components.ToArray())
						{
							if (c is Animation a && a.enabled) a.Advance(Time.deltaTime);
							else if (c is AudioSource s && s.enabled) s.Advance(deltaTime);
						}
				Call("LateUpdate");
				ClearGui();
				Call("OnGUI");
				RunDestroys();
			}
			finally
			{
				Input.EndFrame();
				s_inFrame = false;
			}
		}

		// Sends the message to every enabled behaviour of every active object.
		public static void SendMessageToAll(string method, object value)
		{
			FlushAwake();
			Send(method, value, value != null);
		}

		static void Send(string method, object value, bool hasValue)
		{
			foreach (MonoBehaviour mb in Running())
				if (Runs(mb)) Messages.Call(mb, method, value, hasValue, out _);
		}

		static void Call(string method)
		{
			foreach (MonoBehaviour mb in Running())
				if (Runs(mb) && mb.m_started) Messages.Call(mb, method);
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.s_scene.ToArray())
				if (go && go.m_active)
					foreach (Component c in go.m_components)
						if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		static bool Runs(MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject.m_active && mb.gameObject.m_inScene; }

		static void RunInvokes()
		{
			List<PendingInvoke> due = s_invokes.FindAll(i => i.due <= Time.time);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (PendingInvoke i in due)
			{
				if (!s_invokes.Remove(i) || !i.target) continue;
				if (!Messages.Call(i.target, i.method, null, false, out _))
					Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (!c.m_owner) c.m_done = true;
				else if (c.Ready()) c.Step();
			}
			s_coroutines.RemoveAll(c => c.m_done);
		}

		internal static void ScheduleDestroy(Object obj)
		{
			s_destroys.Add(obj);
		}

		static void RunDestroys()
		{
			while (s_destroys.Count > 0)
			{
				Object next = s_destroys[0];
				s_destroys.RemoveAt(0);
				DestroyNow(next);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = new List<GameObject>();
				Tree(go, tree);
				foreach (GameObject g in tree)
					foreach (Component c in g.m_components.ToArray())
						if (c is MonoBehaviour mb) Finish(mb);
				if (go.transform.m_parent is not null) go.transform.m_parent.m_children.Remove(go.transform);
				foreach (GameObject g in tree)
				{
					MarkDestroyed(g);
					GameObject.s_scene.Remove(g);
				}
			}
			else if (obj is Component c)
			{
				if (c is Transform) return;
				if (c is MonoBehaviour mb) Finish(mb);
				c.m_destroyed = true;
				c.gameObject.m_components.Remove(c);
			}
			else obj.m_destroyed = true;
			s_invokes.RemoveAll(i => !i.target);
		}

		static void Finish(MonoBehaviour mb)
		{
			if (mb.m_enableSent)
			{
				mb.m_enableSent = false;
				Messages.Call(mb, "OnDisable");
			}
			if (mb.m_awoken) Messages.Call(mb, "OnDestroy");
			foreach (Coroutine co in s_coroutines)
				if (ReferenceEquals(co.m_owner, mb)) co.m_done = true;
		}

		static void Tree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform t in go.transform.m_children)
				Tree(t.gameObject, list);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_destroyed = true;
			foreach (Component c in go.m_components) c.m_destroyed = true;
		}

		// Awake runs at once while a frame runs; objects built by the host between frames wake
		// at the start of the next frame (or before SendMessageToAll), as a loaded level does.
		internal static void Added(MonoBehaviour mb)
		{
			if (s_inFrame) Wake(mb);
			else s_pendingAwake.Add(mb);
		}

		static void FlushAwake()
		{
			while (s_pendingAwake.Count > 0)
			{
				MonoBehaviour[] list = s_pendingAwake.ToArray();
				s_pendingAwake.Clear();
				foreach (MonoBehaviour mb in list) Wake(mb);
			}
		}

		static void Wake(MonoBehaviour mb)
		{
			GameObject go = mb.gameObject;
			if (!mb || mb.m_awoken || !go.m_active || !go.m_inScene) return;
			mb.m_awoken = true;
			Messages.Call(mb, "Awake");
			EnabledChanged(mb);
		}

		internal static void Activated(GameObject go)
		{
			if (!go.m_inScene) return;
			foreach (Component c in go.m_components.ToArray())
				if (c is MonoBehaviour mb)
				{
					if (!mb.m_awoken) Added(mb);
					else EnabledChanged(mb);
				}
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
				if (c is MonoBehaviour mb)
				{
					if (mb.m_enableSent)
					{
						mb.m_enableSent = false;
						Messages.Call(mb, "OnDisable");
					}
					foreach (Coroutine co in s_coroutines)
						if (ReferenceEquals(co.m_owner, mb)) co.m_done = true;
				}
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			GameObject go = mb.gameObject;
			if (!mb || !mb.m_awoken || go is null || !go.m_active || !go.m_inScene) return;
			if (mb.enabled && !mb.m_enableSent)
			{
				mb.m_enableSent = true;
				Messages.Call(mb, "OnEnable");
			}
			else if (!mb.enabled && mb.m_enableSent)
			{
				mb.m_enableSent = false;
				Messages.Call(mb, "OnDisable");
			}
		}

		// The device plays a movie full screen: the application pauses now and resumes at the next frame.
		internal static void PlayMovie(string path)
		{
			MoviesPlayed.Add(path);
			Send("OnApplicationPause", true, true);
			s_resumePending = true;
		}
	}
}
