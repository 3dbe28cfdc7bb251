// Stand-in for UnityEngine's runtime services: Time, Debug, Application, Screen, Input, Resources,
// the editor attributes the scripts carry, and Gizmos (which draw nothing).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static float frameDelta;
		internal static bool inFixed;
		static float scale = 1f;
		public static float time;
		internal static int frameCount;
		public static float fixedDeltaTime = 0.02f;
		// inside FixedUpdate deltaTime is the fixed step, as in Unity
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
		public static float timeScale { get { return scale; } set { scale = Mathf.Max(0f, value); } }
		internal static void Reset()
		{
			frameDelta = 0; inFixed = false; scale = 1f; time = 0; frameCount = 0; fixedDeltaTime = 0.02f;
		}
	}

	public static class Debug
	{
		// The host prints; tests may listen too.
		public static Action<string> Output = Console.WriteLine;
		public static void Log(object message) { Output(message == null ? "Null" : message.ToString()); }
		internal static void LogWarning(object message) { Output("Warning: " + message); }
		public static void LogError(object message) { Output("Error: " + message); }
		public static void LogException(Exception e) { Output("Exception: " + e); }
	}

	public enum SystemLanguage { ChineseSimplified, ChineseTraditional, English, French, German, Polish, Spanish, Unknown }

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string persistentDataPath
		{
			get
			{
				string p = Path.GetFullPath(Environment.GetEnvironmentVariable("PROGRAM_DATA") ?? "save");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		// The language of the machine's culture, as a phone reports its own.
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				switch (c.TwoLetterISOLanguageName)
				{
					case "en": return SystemLanguage.English;
					case "pl": return SystemLanguage.Polish;
					case "de": return SystemLanguage.German;
					case "es": return SystemLanguage.Spanish;
					case "fr": return SystemLanguage.French;
					case "zh": return c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
					default: return SystemLanguage.Unknown;
				}
			}
		}
		/// <summary>
		/// Only logs and raises the engine's quit flag, while Unity's Quit ends the player.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
		// Terrain scenes are not part of the project: the operation completes with nothing loaded.
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			Debug.Log("LoadLevelAdditiveAsync " + levelName + ": no scene file, nothing loaded");
			return new AsyncOperation { isDone = true };
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool fullScreen;
	}

	public enum KeyCode { A, D, W, Space, Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool mouse;
		public static Vector3 mousePosition;
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
		/// <summary>
		/// Only button 0 can read as pressed, since SetMouse feeds a single pointer state; Unity
		/// also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouse; }

		// Fed by the host: a key or the touch goes down or up; GetKeyDown/Up last one frame.
		public static void SetKey(KeyCode k, bool pressed)
		{
			if (pressed && held.Add(k)) down.Add(k);
			if (!pressed && held.Remove(k)) up.Add(k);
		}
		public static void SetMouse(bool pressed, Vector3 position) { mouse = pressed; mousePosition = position; }
		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Clear() { held.Clear(); EndFrame(); mouse = false; mousePosition = Vector3.zero; }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// The host registers the prefabs the game loads by path.
		public static void Add(string path, Object asset) { assets[path] = asset; }
		internal static void Clear() { assets.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			Object a;
			// Where Unity gives null for a path with no asset, a placeholder is built here and
			// cached under that path, so later loads of the same path return the same object.
			if (!assets.TryGetValue(path, out a))
			{
				// not part of the project (art, sound): a blank placeholder named after the path
				string n = path.Substring(path.LastIndexOf('/') + 1);
				if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) a = Engine.NewAsset(n);
				else { a = (Object)Activator.CreateInstance(type, true); a.name = n; }
				assets[path] = a;
			}
			if (type.IsInstanceOfType(a)) return a;
			GameObject go = a as GameObject;
			if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			return null;
		}
		/// <summary>
		/// Loads at once and is already done on return, where Unity's request completes over later
		/// frames.
		/// </summary>
		public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { asset = Load(path, type), isDone = true }; }
		/// <summary>
		/// Unloads nothing and is done at once, unlike Unity, which frees assets that nothing
		/// references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	[AttributeUsage(AttributeTargets.Field)] internal sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { internal Type type; public RequireComponent(Type type) { this.type = type; } }

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
