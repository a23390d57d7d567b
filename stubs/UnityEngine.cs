// A plain stand-in for the Unity engine, which can't be had here: only the members that the scripts
// in src/ and the host call, under Unity's own names. Nothing is drawn or heard. Player, the stand-in's
// own class, holds the objects and runs the frames that the Unity player would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> printed = new List<string>();
		public static bool mouseButton;
		public static bool quitting;
		internal static float time;
		internal static bool mouseDown, mouseUp;
		internal static readonly HashSet<string> readyAds = new HashSet<string>();
		static readonly List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>>();
		static bool wasHeld;

		public static void NewRun()
		{
			objects.Clear();
			printed.Clear();
			invokes.Clear();
			readyAds.Clear();
			PlayerPrefs.prefs.Clear();
			time = 0;
			Time.timeScale = 1;
			mouseButton = wasHeld = quitting = false;
			Input.mousePosition = new Vector3();
			Input.touches = new Touch[0];
			Application.loadedLevelName = "";
		}

		public static void Frame(float deltaTime)
		{
			mouseDown = mouseButton && !wasHeld;
			mouseUp = wasHeld && !mouseButton;
			wasHeld = mouseButton;
			time += deltaTime * Time.timeScale;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.awoken && !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
			{
				Send(behaviour, "Update");
			}
			foreach (Tuple<float, MonoBehaviour, string> invoke in invokes.Where(i => i.Item1 <= time).ToList())
			{
				invokes.Remove(invoke);
				Send(invoke.Item2, invoke.Item3);
			}
		}

		// Each is checked as it comes, so an object that an earlier message hides gets none.
		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList().Where(b => b.gameObject.activeInHierarchy);
		}

		static void Send(MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Print(e.InnerException);
			}
		}

		internal static void Invoke(MonoBehaviour behaviour, string methodName, float delay)
		{
			invokes.Add(Tuple.Create(time + delay, behaviour, methodName));
		}

		public static void Print(object message)
		{
			Console.WriteLine(message);
			printed.Add(message.ToString());
		}

		internal static void ShowAd(string ad)
		{
			if (readyAds.Remove(ad))
			{
				Print(ad + " shown");
			}
		}
	}

	public class GameObject
	{
		public string name;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;

		/// <summary>
		/// Matches a child's whole name only, unlike Unity, where the name may also be a path of
		/// names joined by slashes.
		/// </summary>
		public Transform Find(string name)
		{
			return Player.objects.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Player.Invoke(this, methodName, time);
		}

		public static void print(object message)
		{
			Player.Print(message);
		}
	}

	public class GUITexture : Component
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			return gameObject.activeInHierarchy && pixelInset.Contains(screenPosition);
		}
	}

	public class GUIText : Component
	{
		public int fontSize;
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Animator : Component
	{
		// The stand-in's own: the state that Play last started.
		public string state { get; private set; }

		public void Play(string stateName)
		{
			state = stateName;
		}
	}

	public class AnimationClip
	{
		public float length;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string playing;
		float end;

		public void AddClip(AnimationClip clip, string newName)
		{
			clips[newName] = clip;
		}

		public bool Play(string animation)
		{
			if (!clips.ContainsKey(animation))
			{
				return false;
			}
			playing = animation;
			end = Player.time + clips[animation].length;
			return true;
		}

		public bool IsPlaying(string name)
		{
			return playing == name && Player.time < end;
		}
	}

	public class Texture
	{
		public string name;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches;

		/// <summary>
		/// Any button other than 0 reads as not held in this stub, unlike Unity, where 1 and 2
		/// report the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button)
		{
			return button == 0 && Player.mouseButton;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Player.mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && Player.mouseUp;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed, settable 600 in this stub, unlike Unity, where it is the real screen width and
		/// read-only.
		/// </summary>
		public static int width = 600;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory and emptied by Player.NewRun, unlike Unity, which stores the values on
		/// the device between runs.
		/// </summary>
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			return prefs.GetValueOrDefault(key) is int value ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key)
		{
			return prefs.GetValueOrDefault(key) as string ?? "";
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Only records the name and prints a line, so every object stays in place and keeps
		/// getting messages, unlike Unity, which replaces the scene's objects with those of the
		/// loaded level; LoadLevelAsync does the same at once.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Player.Print("LoadLevel: " + name);
		}

		public static void LoadLevelAsync(string levelName)
		{
			LoadLevel(levelName);
		}

		public static void OpenURL(string url)
		{
			Player.Print("OpenURL: " + url);
		}

		public static void Quit()
		{
			Player.quitting = true;
			Player.Print("Quit");
		}
	}
}
