// A stand-in for the Unity engine with just what the game calls; it renders nothing, it records
// what each GUI pass draws so the player and the tests can read and click it.
// This file: the scene objects (GameObject and its components, textures, sounds), the placeholder
// art loader, and the runtime values the player sets (screen, time, input, log, quit).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		// As in Unity, an object reference tests true when it is there.
		public static implicit operator bool(Object o)
		{
			return (object)o != null;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	// Every GameObject made is in the scene until the player clears it.
	public class GameObject : Object
	{
		static List<GameObject> scene = new List<GameObject>();

		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.name = name;
			transform.gameObject = this;
			components.Add(transform);
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			for (int i = 0; i < scene.Count; i++)
			{
				if (scene[i].name == name)
					return scene[i];
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.name = name;
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Finds a component by the name of its type, e.g. "AudioSource".
		public Component GetComponent(string typeName)
		{
			for (int i = 0; i < components.Count; i++)
			{
				if (components[i].GetType().Name == typeName)
					return components[i];
			}
			return null;
		}

		// For the player: empties the scene before it is built again.
		public static void ClearScene()
		{
			scene.Clear();
		}
	}

	public class Texture : Object
	{
		public Texture()
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleAnimator : Component
	{
		public Vector3 force;
	}

	// The game's art is not here: every path loads a blank texture named by the path.
	public static class Resources
	{
		public static Object Load(string path)
		{
			Texture t = new Texture();
			t.name = path;
			return t;
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	// Set by the player before each frame.
	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public enum KeyCode
	{
		None,
		Tab,
		LeftShift,
		RightShift
	}

	// Reports what the player was told is down in this frame; the player clears it after the frame.
	public static class Input
	{
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static List<string> buttonsDown = new List<string>();
		public static bool mouseButtonDown;

		public static bool GetKey(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttonsDown.Contains(buttonName);
		}

		// The player clicks with the left button, 0.
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseButtonDown;
		}

		public static void Clear()
		{
			keysDown.Clear();
			buttonsDown.Clear();
			mouseButtonDown = false;
		}
	}

	// The GUI event that the current OnGUI call handles; the player sets it before each call.
	public class Event
	{
		public static Event current = new Event();
		public EventType type;
		public KeyCode keyCode;
	}

	public enum EventType
	{
		MouseUp,
		KeyDown,
		Repaint,
		Layout
	}

	// Appends each message to Player.log in the working folder, as a Unity player does.
	public static class Debug
	{
		static StreamWriter log;
		static object logLock = new object();

		public static void Log(object message)
		{
			lock (logLock)
			{
				if (log == null)
				{
					string path = Path.Combine(Directory.GetCurrentDirectory(), "Player.log");
					FileStream f = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
					log = new StreamWriter(f);
					log.AutoFlush = true;
				}
				log.WriteLine(message == null ? "Null" : message.ToString());
			}
		}
	}

	public enum SystemLanguage
	{
		English
	}

	public static class Application
	{
		// Set by Quit; the player stops after the pass that asked.
		public static bool quitRequested;

		// This is a player, not the editor, so the editor-only debug screen stays shut.
		public static bool isEditor
		{
			get { return false; }
		}

		public static SystemLanguage systemLanguage
		{
			get { return SystemLanguage.English; }
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}
}
