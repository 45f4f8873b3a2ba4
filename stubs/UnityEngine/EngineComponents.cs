// Stands in for Unity's built-in components (rendering, audio, lights, cameras, colliders, Animator): plain state holders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class AudioClip : Object { }
	public class Shader : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public int renderQueue;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material mat;
		public bool enabled = true;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
		/// <summary>
		/// Both properties share one instance here, so changing material also changes
		/// sharedMaterial; in Unity, reading material gives the renderer its own copy.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public bool isVisible { get { return gameObject.activeInHierarchy && enabled; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// Colliders start as triggers in this stub; in Unity, isTrigger is false by default.
		/// </summary>
		public bool isTrigger = true;
	}
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
	public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2; }
	public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60, depth;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.Live())
					if (go.tag == "MainCamera" && go.activeInHierarchy) return go.GetComponent<Camera>();
				Camera[] cams = allCameras;
				// With no active object tagged MainCamera, this falls back to the first enabled
				// camera or to GameObject.Find("Main Camera"); Unity returns null there.
				return cams.Length > 0 ? cams[0] : GameObject.Find("Main Camera").GetComponent<Camera>();
			}
		}
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (GameObject go in Host.Live())
					if (go.activeInHierarchy)
						foreach (Camera c in go.GetComponents<Camera>()) if (c.enabled) list.Add(c);
				return list.ToArray();
			}
		}
	}

	public enum LightType { Spot, Directional, Point, Area }
	public enum LightShadows { None, Hard, Soft }
	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public LightShadows shadows;
		public float shadowStrength = 1, intensity = 1;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		bool playing = true, paused;
		public bool isPlaying { get { return playing && !paused; } }
		public bool isPaused { get { return paused; } }
		public bool isStopped { get { return !playing; } }
		public void Play() { playing = true; paused = false; }
		public void Pause() { paused = true; }
		public void Stop() { playing = false; paused = false; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void PlayOneShot(AudioClip c) { }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		public bool Play() { return true; }
		public bool Play(string name) { return true; }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public int nameHash { get { return Animator.StringToHash(state ?? ""); } }
		public float normalizedTime { get; internal set; }
		public bool IsName(string name) { return state == name || (state != null && state.EndsWith("." + name)); }
	}

	public struct AnimatorTransitionInfo
	{
		internal string transition;
		public int nameHash { get { return Animator.StringToHash(transition ?? ""); } }
		public bool IsName(string name) { return transition == name; }
	}

	/// <summary>Keeps its parameters; its current state is what the player's `state` command set.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = "Base Layer.Run", transition;
		float stateSince;

		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name) h = (h ^ c) * 16777619;
				return h;
			}
		}

		/// <summary>Sets the current state (the player's `state` command); a short name is taken under "Base Layer.".</summary>
		public void SetState(string name, string transitionName = null)
		{
			state = name.Contains(".") ? name : "Base Layer." + name;
			transition = transitionName;
			stateSince = Time.time;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			// normalizedTime is the seconds since SetState, not the fraction of the state's length
			// that Unity gives.
			return new AnimatorStateInfo { state = state, normalizedTime = Time.time - stateSince };
		}
		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layer) { return new AnimatorTransitionInfo { transition = transition }; }

		T Get<T>(string name)
		{
			object v;
			return parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T);
		}
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters.Remove(name); }
		public float speed = 1;
	}
}
