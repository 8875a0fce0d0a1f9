// Stand-in for Unity's player: the frame loop on a simulated clock, scene loading, input set by the host,
// the application, the log, PlayerPrefs and Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The player loop. The host registers a builder for each scene, loads scene 0 and runs the frames.
	/// </summary>
	public static class Engine
	{
		public const float k_Step = 1f / 30;
		public static readonly List<Action> ml_Scenes = new List<Action>();
		public static readonly List<GameObject> ml_Objects = new List<GameObject>();
		public static bool m_Quit;
		internal static int m_Load = -1;
		static bool m_Loading;
		static int m_FrameCount;
		static readonly List<Routine> ml_Routines = new List<Routine>();
		static readonly List<Routine> ml_Timers = new List<Routine>();

		class Routine
		{
			public Component m_Owner;
			public IEnumerator m_Steps;
			public Action m_Action;
			public float m_Time;
			public int m_Frame = m_FrameCount;
			public bool f_Due() { return m_Frame < m_FrameCount && m_Time <= Time.time; }
			public bool f_Alive() { return m_Owner == null || !m_Owner.gameObject.m_Destroyed; }
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes its scripts.
		/// </summary>
		public static void f_LoadLevel(int _index)
		{
			foreach (GameObject go in ml_Objects.Where(o => !o.transform.root.gameObject.m_Keep).ToArray())
			{
				go.m_Destroyed = true;
				ml_Objects.Remove(go);
			}
			Debug.Log("scene " + _index + " loaded");
			m_Loading = true;
			ml_Scenes[_index]();
			m_Loading = false;
			foreach (MonoBehaviour b in f_Scripts())
			{
				f_Created(b);
			}
		}

		public static void f_Frame()
		{
			Time.deltaTime = k_Step;
			Time.time += k_Step;
			m_FrameCount++;
			foreach (MonoBehaviour b in f_Scripts().Where(s => s.enabled && s.gameObject.activeInHierarchy && !s.m_Started).ToArray())
			{
				b.m_Started = true;
				f_Message(b, "Start");
			}
			foreach (MonoBehaviour b in f_Scripts().Where(s => s.m_Started && s.enabled && s.gameObject.activeInHierarchy).ToArray())
			{
				f_Message(b, "Update");
			}
			foreach (Routine r in ml_Routines.ToArray())
			{
				if (!r.m_Owner.gameObject.activeInHierarchy)
				{
					ml_Routines.Remove(r);
				}
				else if (r.f_Due())
				{
					ml_Routines.Remove(r);
					f_Step(r);
				}
			}
			foreach (Routine r in ml_Timers.Where(t => t.f_Due()).ToArray())
			{
				ml_Timers.Remove(r);
				if (r.f_Alive())
				{
					f_Call(r.m_Action);
				}
			}
			Input.m_Down = Input.m_Up = false;
			Input.m_Key = KeyCode.None;
			if (m_Load >= 0)
			{
				int index = m_Load;
				m_Load = -1;
				f_LoadLevel(index);
			}
		}

		static IEnumerable<MonoBehaviour> f_Scripts()
		{
			return ml_Objects.ToArray().SelectMany(o => o.ml_Components.OfType<MonoBehaviour>());
		}

		internal static void f_Created(Component _c)
		{
			MonoBehaviour b = _c as MonoBehaviour;
			// Awake runs as soon as the scene is built or the component added, even on an inactive
			// object, unlike Unity, which delays Awake until the object first becomes active.
			if (b != null && !m_Loading && !b.m_Awoken)
			{
				b.m_Awoken = true;
				f_Message(b, "Awake");
			}
		}

		internal static void f_StartCoroutine(MonoBehaviour _owner, IEnumerator _steps)
		{
			f_Step(new Routine { m_Owner = _owner, m_Steps = _steps });
		}

		static void f_Step(Routine _r)
		{
			bool more = false;
			f_Call(() => more = _r.m_Steps.MoveNext());
			if (more)
			{
				WaitForSeconds wait = _r.m_Steps.Current as WaitForSeconds;
				_r.m_Time = wait == null ? 0 : Time.time + wait.m_Seconds;
				_r.m_Frame = m_FrameCount;
				ml_Routines.Add(_r);
			}
		}

		/// <summary>
		/// Runs the action after the delay, at the end of a later frame, unless its owner is destroyed by then.
		/// </summary>
		public static void f_Later(float _delay, Component _owner, Action _action)
		{
			ml_Timers.Add(new Routine { m_Owner = _owner, m_Action = _action, m_Time = Time.time + _delay });
		}

		internal static MethodInfo f_Method(object _target, string _name)
		{
			return _target.GetType().GetMethod(_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		static void f_Message(MonoBehaviour _b, string _name)
		{
			MethodInfo m = f_Method(_b, _name);
			if (m != null && m.GetParameters().Length == 0)
			{
				f_Call(() => m.Invoke(_b, null));
			}
		}

		/// <summary>
		/// As in Unity, a script's exception is logged and the game goes on.
		/// </summary>
		internal static void f_Call(Action _action)
		{
			try
			{
				_action();
			}
			catch (Exception e)
			{
				Debug.Log("Exception: " + (e is TargetInvocationException ? e.InnerException : e));
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	/// <summary>
	/// The touch of this frame, as the host sets it.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool m_Down;
		public static bool m_Held;
		public static bool m_Up;
		public static KeyCode m_Key;

		/// <summary>
		/// The button number is ignored, so every button reads the one host-set touch, unlike
		/// Unity, where 0, 1 and 2 are separate buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int _button) { return m_Down; }
		public static bool GetMouseButton(int _button) { return m_Held; }
		public static bool GetMouseButtonUp(int _button) { return m_Up; }
		public static bool GetKeyDown(KeyCode _key) { return m_Key == _key; }
	}

	public enum RuntimePlatform
	{
		Android
	}

	public enum SystemLanguage
	{
		Belarusian, Chinese, Czech, Dutch, English, French, German, Greek, Italian, Polish, Portuguese, Russian, Spanish, Ukrainian, Unknown
	}

	public static class Application
	{
		/// <summary>
		/// Always Android here, where Unity reports the platform actually running, so Android-only
		/// paths such as ManagerGoogle's plug-in start always run.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>
		/// The language of this machine's user interface (LANG).
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string name = new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName;
				return Enum.TryParse(name, out SystemLanguage language) ? language : SystemLanguage.Unknown;
			}
		}

		public static void OpenURL(string _url)
		{
			Debug.Log("open " + _url);
		}

		public static void Quit()
		{
			Debug.Log("quit");
			Engine.m_Quit = true;
		}

		public static void LoadLevel(int _index)
		{
			Engine.m_Load = _index;
		}
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 screen, where Unity gives the real display's size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public static class Debug
	{
		public static void Log(object _message)
		{
			Console.WriteLine(Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " " + _message);
		}
	}

	public class WaitForSeconds
	{
		public readonly float m_Seconds;

		public WaitForSeconds(float _seconds)
		{
			m_Seconds = _seconds;
		}
	}

	/// <summary>
	/// Kept in a file under the user's config folder, so that they outlive the process, as on a phone.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly string ms_File = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "unity3d", "playerprefs");
		static readonly Dictionary<string, string> md_Prefs = File.Exists(ms_File)
			? File.ReadAllLines(ms_File).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string _key) { return md_Prefs.ContainsKey(_key); }
		public static int GetInt(string _key) { return HasKey(_key) ? int.Parse(md_Prefs[_key]) : 0; }
		public static string GetString(string _key) { return HasKey(_key) ? md_Prefs[_key] : ""; }
		public static void SetInt(string _key, int _value) { SetString(_key, _value.ToString()); }

		public static void SetString(string _key, string _value)
		{
			md_Prefs[_key] = _value;
			Directory.CreateDirectory(Path.GetDirectoryName(ms_File));
			File.WriteAllLines(ms_File, md_Prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	/// <summary>
	/// The clips under Assets/Resources beside the program, sorted by name.
	/// </summary>
	public static class Resources
	{
		public static T[] LoadAll<T>(string _path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", _path);
			if (!Directory.Exists(dir))
			{
				return new T[0];
			}
			// Each file becomes an AudioClip whatever T is, unlike Unity, which loads assets of
			// type T.
			return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => (T)(Object)new AudioClip(Path.GetFileNameWithoutExtension(f)) { m_Path = _path + "/" + Path.GetFileNameWithoutExtension(f) })
				.ToArray();
		}
	}
}
