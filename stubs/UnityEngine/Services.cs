// Stand-in for the Unity engine: its static services (Time, Input, Screen, Application,
// PlayerPrefs, Resources, Physics, GUI, Debug, QualitySettings, SystemInfo, iPhoneUtils,
// AndroidJNI, WWW, Social). The host sets time and input; what the game asks for is recorded in Host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; set; }
		public static float time { get; set; }
		public static float timeSinceLevelLoad { get; set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		internal static void Advance(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}
		internal static void Reset() { deltaTime = 0f; time = 0f; timeSinceLevelLoad = 0f; timeScale = 1f; frameCount = 0; }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	// Input as the host or a test sets it; keys set down last for one frame.
	public static class Input
	{
		static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
		static Touch[] s_touches = new Touch[0];
		/// <summary>
		/// The mouse position and the touches can be assigned here. In Unity both are read-only and
		/// come from the device.
		/// </summary>
		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get { return s_touches; } set { s_touches = value ?? new Touch[0]; } }
		public static int touchCount { get { return s_touches.Length; } }
		/// <summary>
		/// An axis that was never set reads 0 here. Unity instead throws an ArgumentException for
		/// an axis that is not set up in the Input Manager.
		/// </summary>
		public static float GetAxis(string axisName) { return s_axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static void SetAxis(string axisName, float value) { s_axes[axisName] = value; }
		public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }
		public static void SetKeyDown(KeyCode key) { s_keysDown.Add(key); }
		internal static void EndFrame() { s_keysDown.Clear(); }
		internal static void Reset() { s_axes.Clear(); s_keysDown.Clear(); s_touches = new Touch[0]; mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size starts at 960 by 640 and can be set. In Unity both values are read-only
		/// and give the real window or display size.
		/// </summary>
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
	}

	public enum RuntimePlatform
	{
		OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// A level load is finished as soon as it is asked for. In Unity isDone stays false until
		/// the load completes.
		/// </summary>
		public bool isDone { get { return true; } }
	}

	// Levels are not built here: loading one records its name (Host.LevelsLoaded) for the host.
	public static class Application
	{
		/// <summary>
		/// The platform is settable and is taken from the host operating system. In Unity it is
		/// read-only and names the player the game was built for.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = DefaultPlatform();
		internal static RuntimePlatform DefaultPlatform()
		{
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
			if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return RuntimePlatform.OSXPlayer;
			return RuntimePlatform.LinuxPlayer;
		}
		public static void LoadLevel(string name) { Host.LevelsLoaded.Add(name); }
		public static AsyncOperation LoadLevelAsync(string levelName) { Host.LevelsLoaded.Add(levelName); return new AsyncOperation(); }
		public static void Quit() { Host.QuitRequested = true; }
	}

	// Kept in Host.PrefsFile, one "type key value" line per key (tab separated, \\ \t \n \r escaped),
	// written on every change so another run reads it.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_prefs;

		static Dictionary<string, object> Prefs { get { if (s_prefs == null) Load(); return s_prefs; } }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Prefs[key] = value; Save(); }
		public static void SetString(string key, string value) { Prefs[key] = value ?? ""; Save(); }
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }

		static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> p in Prefs)
			{
				string type = p.Value is int ? "int" : p.Value is float ? "float" : "string";
				string value = p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			string file = Host.PrefsFile;
			string dir = Path.GetDirectoryName(Path.GetFullPath(file));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(file, sb.ToString());
		}

		internal static void Load()
		{
			s_prefs = new Dictionary<string, object>();
			string file = Host.PrefsFile;
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllText(file).Split('\n'))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				if (parts[0] == "int" && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) s_prefs[key] = i;
				else if (parts[0] == "float" && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) s_prefs[key] = f;
				else if (parts[0] == "string") s_prefs[key] = value;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}

	// Loads from Host.ResourcesFolder: `path`, `path.txt` or `path.bytes` as a TextAsset, a
	// `path.prefab` placeholder as a blank GameObject template (not in the scene), else null.
	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> s_templates = new Dictionary<string, GameObject>();

		public static Object Load(string path)
		{
			string root = Host.ResourcesFolder;
			string name = Path.GetFileName(path);
			foreach (string ext in new[] { "", ".txt", ".bytes" })
			{
				string file = Path.Combine(root, path + ext);
				if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = name };
			}
			if (File.Exists(Path.Combine(root, path + ".prefab")))
			{
				if (!s_templates.TryGetValue(path, out GameObject go) || !go)
					s_templates[path] = go = new GameObject(name, false);
				return go;
			}
			return null;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider?.transform; } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	// Rays against the enabled BoxColliders of active objects: boxes axis-aligned in world space
	// after the object's position and lossy scale; a ray starting inside a box does not hit it.
	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 dir = direction.normalized;
			if (dir.sqrMagnitude == 0f) return false;
			bool hit = false;
			float best = distance;
			foreach (GameObject go in GameObject.s_scene)
			{
				if (!go || !go.m_active || ((1 << go.layer) & layerMask) == 0) continue;
				foreach (Component c in go.m_components)
				{
					if (!(c is BoxCollider box) || !box || !box.enabled) continue;
					Vector3 scale = go.transform.lossyScale;
					Vector3 center = go.transform.position + Vector3.Scale(box.center, scale);
					Vector3 half = Vector3.Scale(box.size, scale) * 0.5f;
					half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
					if (Slab(origin - center, dir, half, out float t) && t <= best)
					{
						hit = true;
						best = t;
						hitInfo = new RaycastHit { point = origin + dir * t, distance = t, collider = box };
					}
				}
			}
			return hit;
		}

		// Entry distance of a ray (origin relative to the box centre) into a box of half size h.
		static bool Slab(Vector3 o, Vector3 d, Vector3 h, out float tEnter)
		{
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			tEnter = float.NegativeInfinity;
			float tExit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < -hs[i] || os[i] > hs[i]) return false;
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				if (t1 > tEnter) tEnter = t1;
				if (t2 < tExit) tExit = t2;
			}
			return tEnter <= tExit && tEnter >= 0f;
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	// Immediate-mode GUI: nothing is drawn; labels and textures are recorded in Host for the frame.
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static void Label(Rect position, string text) { Host.GuiLabels.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Host.GuiLabels.Add(text); }
		public static void DrawTexture(Rect position, Texture image)
		{
			Host.GuiTextures.Add(image is null ? null : image.name);
			Host.GuiTextureColors.Add(color);
			Host.GuiTextureRects.Add(position);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public enum QualityLevel { Fastest = 0, Fast = 1, Simple = 2, Good = 3, Beautiful = 4, Fantastic = 5 }

	public static class QualitySettings
	{
		internal const int DefaultLevel = (int)QualityLevel.Good;
		static int s_level = DefaultLevel;
		/// <summary>
		/// The names come from the QualityLevel enum. In Unity they are the levels defined in the
		/// project's Quality Settings.
		/// </summary>
		public static string[] names { get { return Enum.GetNames(typeof(QualityLevel)); } }
		public static int GetQualityLevel() { return s_level; }
		public static void SetQualityLevel(int index) { s_level = Math.Clamp(index, 0, names.Length - 1); }
	}

	// Read from this machine.
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = ReadFirst("/etc/machine-id", "/var/lib/dbus/machine-id");
				if (string.IsNullOrEmpty(id)) id = Environment.MachineName + "/" + Environment.UserName;
				byte[] hash = System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(id));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
		public static string deviceModel
		{
			get
			{
				string model = ReadFirst("/sys/devices/virtual/dmi/id/product_name", "/proc/device-tree/model");
				return string.IsNullOrEmpty(model) ? RuntimeInformation.OSArchitecture.ToString() : model.TrimEnd('\0');
			}
		}
		public static int systemMemorySize
		{
			get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
		}
		// The first display adapter's driver and its video memory (amdgpu reports it); without a
		// graphics device, "Null Device" and 0 as the engine reports in batch mode.
		public static string graphicsDeviceName
		{
			get
			{
				foreach (string card in Cards())
					foreach (string line in (ReadFirst(Path.Combine(card, "device", "uevent")) ?? "").Split('\n'))
						if (line.StartsWith("DRIVER=")) return line.Substring(7);
				return "Null Device";
			}
		}
		public static int graphicsMemorySize
		{
			get
			{
				foreach (string card in Cards())
					if (long.TryParse(ReadFirst(Path.Combine(card, "device", "mem_info_vram_total")), out long bytes))
						return (int)(bytes / (1024 * 1024));
				return 0;
			}
		}
		static string[] Cards()
		{
			try { return Directory.Exists("/sys/class/drm") ? Directory.GetDirectories("/sys/class/drm", "card?") : new string[0]; }
			catch (Exception) { return new string[0]; }
		}
		static string ReadFirst(params string[] files)
		{
			foreach (string f in files)
				try { if (File.Exists(f)) return File.ReadAllText(f).Trim(); }
				catch (Exception) { }
			return null;
		}
	}

	public enum iPhoneMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
	public enum iPhoneMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }

	// The device plays the movie full screen, pausing the application until it ends.
	public static class iPhoneUtils
	{
		public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode, iPhoneMovieScalingMode scalingMode)
		{
			Host.PlayMovie(path);
		}
	}

	// The Android JNI bridge; there is no Java VM here, so attaching does nothing.
	public static class AndroidJNI
	{
		public static void AttachCurrentThread()
		{
		}
	}

	// No network here: a request is recorded (Host.WwwRequests) and completes at once with an error.
	public sealed class WWW : YieldInstruction
	{
		public WWW(string url)
		{
			this.url = url;
			Host.WwwRequests.Add(url);
		}
		public string url { get; }
		public bool isDone { get { return true; } }
		public string error { get { return "Could not resolve host: no network"; } }
		public string text { get { return ""; } }
		public string data { get { return text; } }
	}

	// Sign-in service: every request is answered with false.
	public static class Social
	{
		static readonly SocialPlatforms.ILocalUser s_user = new LocalUser();
		public static SocialPlatforms.ILocalUser localUser { get { return s_user; } }

		sealed class LocalUser : SocialPlatforms.ILocalUser
		{
			public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
			public void LoadFriends(Action<bool> callback) { callback?.Invoke(false); }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		void LoadFriends(Action<bool> callback);
	}
}
