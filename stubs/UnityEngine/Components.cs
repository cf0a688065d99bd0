// Stand-in for the Unity engine: the built-in components and assets the scripts touch (Camera,
// Rigidbody, colliders, Renderer, GUITexture, Animation, AudioSource) and their assets (textures,
// text, animation and audio clips). Animation and audio only keep time; nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		// Enabled cameras of active objects in the scene.
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (GameObject go in GameObject.s_scene)
					if (go && go.m_active)
						foreach (Component c in go.m_components)
							if (c is Camera cam && cam && cam.enabled) list.Add(cam);
				return list.ToArray();
			}
		}

		// Pixels per world unit at distance 1 (perspective) or at any distance (orthographic).
		float Scale()
		{
			if (orthographic) return Screen.height * 0.5f / orthographicSize;
			return Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		// A pinhole projection from the camera's transform to the screen (origin bottom left).
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float s = Scale();
			float k = orthographic ? s : (local.z != 0f ? s / local.z : 0f);
			return new Vector3(Screen.width * 0.5f + local.x * k, Screen.height * 0.5f + local.y * k, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float s = Scale();
			float k = orthographic ? 1f / s : position.z / s;
			Vector3 local = new Vector3((position.x - Screen.width * 0.5f) * k, (position.y - Screen.height * 0.5f) * k, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	// What a collision callback receives: the other object.
	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
		public override string ToString() { return text; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		internal List<Transform> m_mixing = new List<Transform>();
		internal AnimationState(AnimationClip clip, string name)
		{
			this.clip = clip;
			this.name = name;
			wrapMode = clip.wrapMode;
		}
		public string name { get; }
		public AnimationClip clip { get; }
		public bool enabled { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationBlendMode blendMode { get; set; }
		public float weight { get; set; }
		public int layer { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float length { get { return clip.length; } }
		// Kept only: no bones are posed here.
		public void AddMixingTransform(Transform mix) { if (!m_mixing.Contains(mix)) m_mixing.Add(mix); }
		internal AnimationState Copy()
		{
			AnimationState s = (AnimationState)MemberwiseClone();
			s.m_mixing = new List<Transform>();
			return s;
		}
	}

	// A state plays for its clip's length (scaled by speed) unless it loops, ping-pongs or
	// clamps forever; playing one stops the others of its layer (cross-fades end at once).
	public class Animation : Behaviour
	{
		List<AnimationState> m_states = new List<AnimationState>();

		public AnimationState this[string name] { get { return m_states.Find(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			m_states.RemoveAll(s => s.name == newName);
			m_states.Add(new AnimationState(clip, newName));
		}

		public bool isPlaying { get { return m_states.Exists(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState s in m_states)
				if (s != state && s.layer == state.layer) Stop(s);
			if (!state.enabled) state.time = 0f;
			state.enabled = true;
			state.weight = 1f;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }

		public void Stop() { foreach (AnimationState s in m_states) Stop(s); }
		static void Stop(AnimationState s) { s.enabled = false; s.time = 0f; }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in m_states)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				if ((s.wrapMode == WrapMode.Default || s.wrapMode == WrapMode.Once) && s.time >= s.length) Stop(s);
			}
		}

		internal override void OnCloned()
		{
			m_states = m_states.ConvertAll(s => s.Copy());
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	// Plays its clip for the clip's length unless it loops.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool m_playing;
		float m_time;

		public bool isPlaying { get { return m_playing; } }

		public void Play()
		{
			if (clip is null) { Debug.LogWarning("AudioSource.Play: no clip to play."); return; }
			m_time = 0f;
			m_playing = true;
		}
		public void Stop() { m_playing = false; m_time = 0f; }

		internal void Advance(float dt)
		{
			if (!m_playing) return;
			if (clip is null) { Stop(); return; }
			m_time += dt;
			if (m_time < clip.length) return;
			if (loop && clip.length > 0f) m_time %= clip.length;
			else Stop();
		}
	}
}
