// Stand-in for Unity's engine modules (UnityEngine): time, saved preferences, render settings, the application and
// its device, input, physics, renderers, audio and loading. Art is a blank placeholder with a name; what a player
// would see or hear outside the UI prints one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, smoothDeltaTime, timeScale = 1;
	}

	/// <summary>
	/// Values kept in a file (PLAYERPREFS from the environment, else playerprefs.txt), one "key=value" a line.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string path;

		static Dictionary<string, string> all()
		{
			string file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
			if (file != path)
			{
				path = file;
				values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			}
			return values;
		}

		static void set(string key, string value)
		{
			all()[key] = value;
			// Every set rewrites the whole file at once, while Unity keeps changes in memory and
			// writes them to disk on PlayerPrefs.Save or when the application quits.
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key) { return all().ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(values[key]) : defaultValue; }
		public static void SetInt(string key, int value) { set(key, value.ToString()); }
		public static float GetFloat(string key, float defaultValue = 0) { return HasKey(key) ? float.Parse(values[key], CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetFloat(string key, float value) { set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? values[key] : defaultValue; }
		public static void SetString(string key, string value) { set(key, value); }
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material(string name)
		{
			this.name = name;
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color fogColor, ambientSkyColor, ambientEquatorColor, ambientGroundColor;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Application
	{
		public static event Action lowMemory;
		public static string identifier = "";

		internal static void lowMemoryRaise()
		{
			lowMemory?.Invoke();
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("url: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
		}
	}

	public static class Resources
	{
		public static AsyncOperation UnloadUnusedAssets()
		{
			// The operation is already done when returned, while Unity's unloading finishes on a
			// later frame.
			return new AsyncOperation { progress = 1, isDone = true };
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		/// <summary>
		/// The device lies still, face up.
		/// </summary>
		public static Vector3 acceleration = new Vector3(0, 0, -1);

		public static bool GetKeyUp(KeyCode key)
		{
			return key == Engine.keyUp;
		}
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress;
		public bool isDone, allowSceneActivation = true;
	}

	public enum RigidbodyConstraints { None = 0, FreezeRotationY = 32, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force)
		{
			// Mass is taken as 1 and velocity changes at once, while Unity divides the force by
			// the body's mass and applies it at its next physics step.
			velocity += force * Time.deltaTime;
		}

		public void AddTorque(Vector3 torque)
		{
			angularVelocity += torque * Time.deltaTime;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public float distance;
	}

	/// <summary>
	/// The world is one flat ground at y = 0.
	/// </summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			Vector3 d = direction.normalized;
			hitInfo = new RaycastHit { distance = d.y < 0 && origin.y >= 0 ? origin.y / -d.y : 0 };
			return d.y < 0 && origin.y >= 0;
		}
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material("material");
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}
	}

	public class ParticleSystem : Component
	{
		float rate;

		public EmissionModule emission { get { return new EmissionModule { system = this }; } }

		public struct EmissionModule
		{
			internal ParticleSystem system;

			public float rateOverTimeMultiplier { get { return system.rate; } set { system.rate = value; } }
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop, since no clip length is kept, while in Unity it
			// turns false once a non-looping clip finishes.
			isPlaying = true;
			PlayOneShot(clip);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1)
		{
			if (!mute && clip != null && isActiveAndEnabled)
			{
				Console.WriteLine("sound: " + clip.name);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
