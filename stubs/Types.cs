// Stand-in for Unity's value types, static services and built-in components: only the members
// that the game, iTween and the example use. Sound, music and art are printed lines or blanks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return a + (b - a) * t;
		}

		internal static Vector3 Multiply(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		internal static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0, 0, 0, 1); }
		}

		internal static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360, length = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			float s = (float)(Math.Sin(half) / length);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		/// <summary>Unity's order: z first, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
		}

		internal static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			double wa = 1 - t, wb = t;
			if (dot < 0.9995)
			{
				double theta = Math.Acos(dot), sin = Math.Sin(theta);
				wa = Math.Sin((1 - t) * theta) / sin;
				wb = Math.Sin(t * theta) / sin;
			}
			Quaternion q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		/// <summary>Angles from 0 to 360, decomposed in Unity's z, x, y order.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				double m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y), m12 = 2 * (y * z - w * x);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m00 = 1 - 2 * (y * y + z * z), m20 = 2 * (x * z - w * y);
				double ex = Math.Asin(Math.Clamp(-m12, -1, 1)), ey, ez;
				if (Math.Abs(m12) < 0.99999)
				{
					ey = Math.Atan2(m02, m22);
					ez = Math.Atan2(m10, m11);
				}
				else
				{
					ey = Math.Atan2(-m20, m00);
					ez = 0;
				}
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(double radians)
		{
			double d = radians * 180 / Math.PI % 360;
			return (float)(d < 0 ? d + 360 : d) % 360;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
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

		public static Color red
		{
			get { return new Color(1, 0, 0, 1); }
		}

		public static Color clear
		{
			get { return new Color(0, 0, 0, 0); }
		}

		public static Color operator +(Color x, Color y)
		{
			return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		}

		public static Color operator -(Color x, Color y)
		{
			return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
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
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}
	}

	public static class Random
	{
		static System.Random mRandom = new System.Random();

		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? mRandom.Next(min, max) : min;
		}

		/// <summary>
		/// NextDouble stays below 1, so max itself is never returned here; Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)mRandom.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub, whatever the window, so anything scaled by width over
		/// height always sees 16:9; Unity reports the current screen or window size.
		/// </summary>
		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.PendingScene = name;
		}

		/// <summary>
		/// Here it only prints and raises a flag for the host; Unity closes the running player.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("[quit]");
			Engine.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Resources
	{
		/// <summary>Host: the assets that Load finds, by path.</summary>
		public static Dictionary<string, Object> Assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Assets.TryGetValue(path, out Object asset) ? asset : null;
		}
	}

	/// <summary>Kept in a plain text file, one "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		static string mPath = "PlayerPrefs.txt";
		static Dictionary<string, int> mValues;

		public static string Path
		{
			get { return mPath; }
			set
			{
				mPath = value;
				mValues = null;
			}
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (mValues == null)
				{
					mValues = new Dictionary<string, int>();
					foreach (string line in File.Exists(mPath) ? File.ReadAllLines(mPath) : new string[0])
					{
						string[] pair = line.Split('=');
						mValues[pair[0]] = int.Parse(pair[1]);
					}
				}
				return mValues;
			}
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(mPath, Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	/// <summary>
	/// Only three keys, numbered 0 to 2; Unity's KeyCode lists every key and gives these three
	/// other values, so casting an int key code means something different here.
	/// </summary>
	public enum KeyCode
	{
		Space,
		Escape,
		V
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
	}

	/// <summary>Fed by the host: keys go down for one frame; the left button is also finger 0.</summary>
	public static class Input
	{
		static HashSet<KeyCode> mKeys = new HashSet<KeyCode>();
		static bool mHeld, mDown, mUp, mMoved;
		static Vector3 mLastMouse;

		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode key)
		{
			return mKeys.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			// Buttons 1 and 2 are always false here; Unity also reports the right and middle
			// buttons.
			return button == 0 && mHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mUp;
		}

		/// <summary>"Mouse X": this frame's horizontal movement, at Unity's default sensitivity 0.1.</summary>
		public static float GetAxis(string axis)
		{
			// Every other name gives 0 here; Unity returns the named axis's value and throws for a
			// name that is not set up in its input settings.
			return axis == "Mouse X" ? (mousePosition.x - mLastMouse.x) * 0.1f : 0;
		}

		public static Touch[] touches
		{
			get
			{
				TouchPhase phase = mDown ? TouchPhase.Began : mUp ? TouchPhase.Ended : mMoved ? TouchPhase.Moved : TouchPhase.Stationary;
				return mHeld || mUp ? new[] { new Touch { fingerId = 0, phase = phase } } : new Touch[0];
			}
		}

		public static void Key(KeyCode key)
		{
			mKeys.Add(key);
		}

		public static void Press(float x, float y)
		{
			mLastMouse = mousePosition = new Vector3(x, y, 0);
			mHeld = mDown = true;
		}

		public static void Move(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			mMoved = true;
		}

		public static void Release()
		{
			mHeld = false;
			mUp = true;
		}

		internal static void EndFrame()
		{
			mKeys.Clear();
			mDown = mUp = mMoved = false;
			mLastMouse = mousePosition;
		}

		internal static void Clear()
		{
			EndFrame();
			mHeld = false;
			mousePosition = mLastMouse = acceleration = Vector3.zero;
		}
	}

	public class WaitForSeconds
	{
		internal float mSeconds;

		public WaitForSeconds(float seconds)
		{
			mSeconds = seconds;
		}
	}

	public class Material : Object
	{
		public Color color;
		public Vector2 mainTextureScale;
		Dictionary<string, Color> mColors = new Dictionary<string, Color>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTextureScale = source.mainTextureScale;
			mColors = new Dictionary<string, Color>(source.mColors);
		}

		public void SetColor(string property, Color value)
		{
			mColors[property] = value;
		}

		public Color GetColor(string property)
		{
			return mColors[property];
		}
	}

	public class AudioClip : Object
	{
	}

	public class Camera : Behaviour
	{
		public int cullingMask = -1;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
		}
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A plain field holding a new Material for each renderer, and reading it copies nothing;
		/// Unity's Renderer.material getter clones the shared material on first use, and this stub
		/// has no sharedMaterial.
		/// </summary>
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public enum LightShadows
	{
		None
	}

	public class Light : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public LightShadows shadows;
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionY = 4,
		FreezeRotation = 112
	}

	/// <summary>Its velocity moves the object each frame (not in y while frozen); its colliders raise triggers.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	/// <summary>A box of the object's world scale around its world position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("[sound] " + clip.name);
		}

		public void Play()
		{
			Console.WriteLine("[music] play");
		}

		public void Pause()
		{
			Console.WriteLine("[music] pause");
		}

		public void Stop()
		{
			Console.WriteLine("[music] stop");
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUI
	{
		/// <summary>True in the frame in which the host pressed the button with this label.</summary>
		public static bool Button(Rect position, string text)
		{
			return text == Engine.GuiPressed;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
