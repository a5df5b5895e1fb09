// Stand-in for the rest of UnityEngine that the scripts call: input, time, camera, saved data,
// network, downloads, art, and the animation, audio and particle components (which only keep their
// state: nothing is drawn or heard). Not Unity.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode { D }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	/// <summary>
	/// Down, Up and GetKeyDown are true only in the frame in which the host changed them.
	/// </summary>
	public static class Input
	{
		internal static Vector3 pointer;
		internal static bool held;
		internal static bool down;
		internal static bool up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition
		{
			get { return pointer; }
		}

		public static bool GetMouseButton(int button)
		{
			return held;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return up;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The top is left out.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public class Camera : Behaviour
	{
		const float Width = 720;
		const float Height = 1280;

		public static Camera main
		{
			get { return Object.FindObjectOfType<Camera>(); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 p = transform.position;
			return new Vector3((screen.x - Width / 2) / Engine.PixelsPerUnit + p.x, (screen.y - Height / 2) / Engine.PixelsPerUnit + p.y, screen.z + p.z);
		}

		internal Vector3 WorldToScreenPoint(Vector2 world)
		{
			Vector3 p = transform.position;
			return new Vector3((world.x - p.x) * Engine.PixelsPerUnit + Width / 2, (world.y - p.y) * Engine.PixelsPerUnit + Height / 2, 0);
		}
	}

	public static class Application
	{
		// The device's network, which the host sets.
		public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}
	}

	/// <summary>
	/// Kept in a small text file of key=value lines, in the current folder unless the host names
	/// another.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static string file = "PlayerPrefs.txt";

		public static bool HasKey(string key)
		{
			return Read().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			File.Delete(file);
		}

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(file)) return new Dictionary<string, int>();
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}
	}

	/// <summary>
	/// Fetches a file: or http(s): URL; error says why a fetch failed, texture holds what came.
	/// </summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient();
		readonly Uri uri;
		readonly Task<byte[]> download;
		readonly CancellationTokenSource cancel = new CancellationTokenSource();

		public WWW(string url)
		{
			uri = new Uri(url);
			if (uri.IsFile) download = File.Exists(uri.LocalPath) ? Task.FromResult(File.ReadAllBytes(uri.LocalPath)) : Task.FromException<byte[]>(new FileNotFoundException("No file " + uri.LocalPath));
			else if (Application.internetReachability == NetworkReachability.NotReachable) download = Task.FromException<byte[]>(new HttpRequestException("No connection"));
			else download = http.GetByteArrayAsync(uri, cancel.Token);
		}

		internal bool isDone
		{
			get { return download.IsCompleted; }
		}

		// null while the fetch runs and once it has succeeded.
		public string error
		{
			get { return download.IsFaulted ? download.Exception.InnerException.Message : null; }
		}

		// The size is read from a PNG's header; anything else gives an 8 x 8 placeholder.
		public Texture2D texture
		{
			get
			{
				byte[] bytes = download.IsCompletedSuccessfully ? download.Result : new byte[0];
				bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
				Texture2D t = png ? new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20))) : new Texture2D(8, 8);
				t.name = Path.GetFileName(uri.LocalPath);
				return t;
			}
		}

		// Stops a fetch that still runs.
		public void Dispose()
		{
			cancel.Cancel();
		}
	}

	public class Texture2D : Object
	{
		public readonly int width;
		public readonly int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		// The sprite takes its texture's name; there is none if the rect leaves the texture.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			if (rect.x < 0 || rect.y < 0 || rect.x + rect.width > texture.width || rect.y + rect.height > texture.height) return null;
			Sprite sprite = new Sprite();
			sprite.name = texture.name;
			return sprite;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height)
		{
		}
	}

	/// <summary>
	/// Play prints the object's name and the state, which is how a player sees the animation, unless
	/// the object is hidden or the same state was played in the frame before.
	/// </summary>
	public class Animator : Behaviour
	{
		string state;
		int playedFrame = -2;

		public void Play(string stateName)
		{
			if (gameObject.activeInHierarchy && (stateName != state || Engine.frame - playedFrame > 1))
			{
				Console.WriteLine(name + ": " + stateName);
			}
			state = stateName;
			playedFrame = Engine.frame;
		}

		public void StopPlayback()
		{
			state = null;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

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

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}
}
