// Stand-in for the Unity engine (UnityEngine): the values, components and services the game's
// scripts call. Outward effects (a URL opened, a sound played, quitting) are written to the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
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

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
	}

	public struct Quaternion
	{
		/// <summary>
		/// All fields are zero here, unlike Unity, whose identity is the rotation (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a);
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		/// <summary>
		/// This is true whenever the renderer is active and enabled, unlike Unity, where it is true
		/// only while some camera renders the sprite.
		/// </summary>
		public bool isVisible => isActiveAndEnabled;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			if (!AudioListener.pause)
				Debug.Log("sound " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static Dictionary<string, object> Values => values ??= new Dictionary<string, object>();

		public static int GetInt(string key) => Values.GetValueOrDefault(key) is int value ? value : 0;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static string GetString(string key) => Values.GetValueOrDefault(key) as string ?? string.Empty;
		public static void SetString(string key, string value) => Values[key] = value;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && Engine.escapeDown;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public enum SystemLanguage
	{
		Unknown,
		English,
		Russian
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
		{
			"en" => SystemLanguage.English,
			"ru" => SystemLanguage.Russian,
			_ => SystemLanguage.Unknown
		};

		/// <summary>
		/// The scene changes at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) => Engine.nextLevel = name;

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit()
		{
			Debug.Log("Quit");
			Engine.quit = true;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 720 in this stub, unlike Unity, which reports the actual screen width in
		/// pixels.
		/// </summary>
		public static int width => 720;
	}

	public static class Random
	{
		static System.Random generator;
		static System.Random Generator => generator ??= new System.Random();

		public static int Range(int min, int max) => Generator.Next(min, max);
		/// <summary>
		/// This never quite reaches max, while Unity's float Range can return max itself.
		/// </summary>
		public static float Range(float min, float max) => min + (float)Generator.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.output?.Invoke(message.ToString());
	}

	/// <summary>
	/// A real HTTP GET, made at once; reading error waits for it to end.
	/// </summary>
	public class WWW : IDisposable
	{
		readonly Task<string> request;

		public WWW(string url)
		{
			request = Get(url);
		}

		/// <summary>
		/// Unlike Unity, where error stays null while the download runs, this blocks until the
		/// request ends.
		/// </summary>
		public string error => request.Result;

		public void Dispose() => request.Dispose();

		static async Task<string> Get(string url)
		{
			try
			{
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				await client.GetStringAsync(url);
				return null;
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public class WaitForSeconds
	{
		internal float seconds, due;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Hands on to the active social platform, which Play Games sets.
	/// </summary>
	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser => Active.localUser;

		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
