// Stand-in for the Unity engine's player services (time, input, physics, screen, scenes, saved
// preferences, GUI, video): only what src/ calls. The console player of stubs/Player drives it.
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		// One frame at 60 frames a second.
		public const float deltaTime = 1f / 60f;
	}

	// "Fire1" is the left button or a tap, "Fire2" the right button; the player sets each frame's
	// state. mousePosition is in pixels from the bottom-left of the screen.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static string buttonDown, button, buttonUp;

		public static bool GetButtonDown(string name)
		{
			return name == buttonDown;
		}
		public static bool GetButton(string name)
		{
			return name == button;
		}
		public static bool GetButtonUp(string name)
		{
			return name == buttonUp;
		}
	}

	public static class LayerMask
	{
		// The project's one named layer.
		public static int NameToLayer(string name)
		{
			return name == "2D" ? 8 : -1;
		}
	}

	// The scene's 2D layer is a plane that covers the whole screen.
	public static class Physics
	{
		public static bool Raycast(Ray ray, float distance, int mask)
		{
			Vector3 o = ray.origin;
			return ( mask & (1 << LayerMask.NameToLayer("2D")) ) != 0 && o.x >= 0 && o.x <= Screen.width && o.y >= 0 && o.y <= Screen.height;
		}
	}

	public static class Screen
	{
		public static int width = 960, height = 640;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, a "key=value" a line, written at once.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Read()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new();
		}
		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value.ToString();
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
		// A missing key reads 0.
		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out string value) ? int.Parse(value) : 0;
		}
	}

	// Nothing is drawn here.
	public static class GUILayout
	{
		public static void Label(string text)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// The scene changes at the end of the current frame, when the player loads the one asked for.
	public static class SceneManager
	{
		public static string pending;

		public static void LoadScene(string name)
		{
			pending = name;
		}
	}
}

namespace UnityEngine.Video
{
	public class VideoClip : Object
	{
	}

	public class VideoPlayer : Behaviour
	{
		public VideoClip clip;
		public float playbackSpeed = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}
}
