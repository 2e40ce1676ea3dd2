// Stand-in for the Unity engine's runtime services on an Android phone: Time, Input and touches,
// Screen, the immediate-mode GUI, Resources, PlayerPrefs, Application and Handheld.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at a thirtieth of a second here, unlike Unity, which measures each frame's real
		/// duration.
		/// </summary>
		public static float deltaTime { get { return 1 / 30f; } }

		public static float time { get { return Engine.frame / 30f; } }
	}

	public enum TouchPhase { Began, Moved, Stationary }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Length; } }

		public static Touch GetTouch(int index) { return Engine.touches[index]; }

		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && Engine.backKey; }

		// A phone has no scroll wheel.
		public static float GetAxis(string axisName) { return 0; }
	}

	// A phone lying still, face up.
	public static class iPhoneInput
	{
		public static Vector3 acceleration { get { return new Vector3(0, 0, -1); } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 here, unlike Unity, which reports the device's resolution.
		/// </summary>
		public static int width { get { return 800; } }

		public static int height { get { return 480; } }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public class GUIText : Behaviour
	{
	}

	// Records what is drawn, for the start's screen command; GUI rectangles count from the top-left corner.
	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.Draw("texture", image ? image.name : "none", position);
		}

		public static void Label(Rect position, string text)
		{
			Engine.Draw("label", text, position);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			// The style is ignored here, unlike Unity, which draws with it.
			Label(position, text);
		}

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, null);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			var look = style == null ? null : style.normal.background;
			Engine.Draw("button", text != "" ? text : look ? look.name : "none", position);
			// True on the frame a touch begins inside, unlike Unity, which reports the click when
			// it is released over the button.
			return Engine.touches.Any(t => t.phase == TouchPhase.Began && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
		}
	}

	// Textures are read from Resources/NAME.png beside the program.
	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			// Only PNG textures load here, unlike Unity, which loads assets of any type.
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!loaded.ContainsKey(path) && File.Exists(file))
			{
				var png = File.ReadAllBytes(file);
				loaded[path] = new Texture2D { name = path, width = BigEndian(png, 16), height = BigEndian(png, 20) };
			}
			return loaded.TryGetValue(path, out var texture) && systemTypeInstance.IsInstanceOfType(texture) ? texture : null;
		}

		static int BigEndian(byte[] bytes, int at)
		{
			return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, one key=value a line.
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = System.IO.File.Exists(File) ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		public static string GetString(string key)
		{
			return Values.TryGetValue(key, out var value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		// Loads at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("url " + url);
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	// The phone's activity indicator: nothing visible here.
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator()
		{
		}
	}
}
