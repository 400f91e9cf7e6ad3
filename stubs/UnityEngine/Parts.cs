// Engine stand-in: cameras, colliders and ray casts, audio and animation (kept so that they can be
// read, with no sound), textures and the immediate-mode GUI (each draw recorded, clicks from the
// host), the WWW download class (real HTTP) and the ads service (a printed line).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision
	{
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		/// <summary>The ray against the axis-aligned boxes of enabled BoxColliders on active objects; the
		/// nearest hit wins and a box that holds the ray's start is skipped.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			foreach (BoxCollider box in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider>()))
			{
				if (!box.enabled) continue;
				Vector3 lo = box.transform.position + box.center - box.size / 2, hi = lo + box.size;
				float near = 0, far = float.MaxValue, sign = 0;
				int axis = -1;
				bool inside = true, miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = origin[i], d = dir[i];
					inside &= o >= lo[i] && o <= hi[i];
					if (MathF.Abs(d) < 1e-9f) { miss = o < lo[i] || o > hi[i]; continue; }
					float t1 = (lo[i] - o) / d, t2 = (hi[i] - o) / d, s = -1;
					if (t1 > t2) { (t1, t2) = (t2, t1); s = 1; }
					if (t1 > near) { near = t1; axis = i; sign = s; }
					far = MathF.Min(far, t2);
					miss = near > far;
				}
				if (miss || inside || axis < 0 || (hitInfo.collider != null && near >= hitInfo.distance)) continue;
				Vector3 normal = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
				hitInfo = new RaycastHit { point = origin + dir * near, normal = normal, distance = near, collider = box };
			}
			return hitInfo.collider != null;
		}
	}

	public class Animation : Behaviour
	{
		public readonly List<string> played = new List<string>();

		public bool Play(string animation)
		{
			played.Add(animation);
			return true;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying;
		public readonly List<AudioClip> played = new List<AudioClip>();
		/// <summary>host: the clips played at a point, in order.</summary>
		public static readonly List<AudioClip> clipsAtPoint = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip clip) => played.Add(clip);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => clipsAtPoint.Add(clip);
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum TextureFormat { RGBA32 = 4 }

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public override string ToString() => name;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		/// <summary>host: one draw of an OnGUI pass; a control is named by its texture, else its text, else its style.</summary>
		public sealed class Draw
		{
			public string kind, name;
			public Rect rect;
			public override string ToString() => kind + " " + name + " " + rect;
		}

		static List<Draw> pass = new List<Draw>();
		static Vector2? click;
		public static GUISkin skin;
		public static Color color = Color.white;

		/// <summary>host: the draws of the last OnGUI pass.</summary>
		public static IReadOnlyList<Draw> lastPass { get; private set; } = new List<Draw>();

		/// <summary>host: a click at this point in the next pass; the first button that holds it takes it.</summary>
		public static void Click(Vector2 point) => click = point;

		internal static void BeginPass() => pass = new List<Draw>();

		internal static void EndPass()
		{
			lastPass = pass;
			click = null;
		}

		internal static void Reset()
		{
			pass = new List<Draw>();
			lastPass = pass;
			click = null;
			skin = null;
			color = Color.white;
		}

		static string Name(Texture image) => image == null ? "(none)" : image.name ?? "texture " + image.width + "x" + image.height;
		static string Name(string text, GUIStyle style) => !string.IsNullOrEmpty(text) ? text : style?.name ?? "";
		static void Add(string kind, string name, Rect r) => pass.Add(new Draw { kind = kind, name = name, rect = r });

		static bool Control(string kind, string name, Rect r)
		{
			Add(kind, name, r);
			if (!(click is Vector2 p) || !r.Contains(p)) return false;
			click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image) => Add("Texture", Name(image), position);
		public static bool Button(Rect position, Texture image) => Control("Button", Name(image), position);
		public static bool Button(Rect position, Texture image, GUIStyle style) => Control("Button", Name(image), position);
		public static bool Button(Rect position, string text, GUIStyle style) => Control("Button", Name(text, style), position);
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style) => Control("RepeatButton", Name(image), position);
		public static void Label(Rect position, string text) => Add("Label", text, position);
		public static void Label(Rect position, string text, GUIStyle style) => Add("Label", text, position);
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
	}

	/// <summary>Real HTTP: GET, or a POST of the form when one is given. The download finishes in the
	/// constructor, so a coroutine that yields it goes on in the next frame.</summary>
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly byte[] bytes = new byte[0];
		public readonly string error;
		public string data => Encoding.UTF8.GetString(bytes);

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			try
			{
				using HttpResponseMessage response = form == null ? http.GetAsync(url).Result : http.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		/// <summary>Sizes the texture from the PNG header.</summary>
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (bytes.Length < 24 || bytes[1] != 'P' || bytes[2] != 'N' || bytes[3] != 'G') return;
			tex.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
			tex.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
		}
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Stand-in of the engine's ads service: always ready, and a shown ad is one printed line.</summary>
	public static class Advertisement
	{
		public static bool isReady() => true;
		public static void Show() => Console.WriteLine("Advertisement.Show");
	}
}
