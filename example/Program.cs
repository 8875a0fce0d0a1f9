// The host: runs the game from scene 0 and takes touch input typed on standard input, a command a line:
// tap NAME, drag NAME TARGET, wait SECONDS, key Escape, show; a line starting with # is only written to the log.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.f_Register();
		Engine.f_LoadLevel(0);
		f_Frames(1);
		for (string line; !Engine.m_Quit && (line = Console.ReadLine()) != null;)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			Debug.Log("> " + line);
			try
			{
				f_Command(words);
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
			{
				Debug.Log("bad command: " + line);
			}
		}
	}

	static void f_Command(string[] _words)
	{
		switch (_words[0])
		{
			case "tap":
				f_Touch(_words[1], _words[1], 0);
				break;
			case "drag":
				f_Touch(_words[1], _words[2], 20);
				break;
			case "wait":
				f_Frames((int)Math.Round(float.Parse(_words[1], CultureInfo.InvariantCulture) / Engine.k_Step));
				break;
			case "key":
				Input.m_Key = Enum.Parse<KeyCode>(_words[1]);
				f_Frames(1);
				break;
			case "show":
				f_Show();
				break;
			default:
				if (!_words[0].StartsWith("#"))
				{
					throw new FormatException();
				}
				break;
		}
	}

	static void f_Frames(int _count)
	{
		for (int i = 0; i < _count && !Engine.m_Quit; i++)
		{
			Engine.f_Frame();
		}
	}

	/// <summary>
	/// Presses on the first object, moves over some frames to the second, stays a little and releases.
	/// </summary>
	static void f_Touch(string _from, string _to, int _moves)
	{
		Vector3? from = f_ScreenPoint(_from);
		Vector3? to = f_ScreenPoint(_to);
		if (from == null || to == null)
		{
			return;
		}
		Input.mousePosition = from.Value;
		Input.m_Down = Input.m_Held = true;
		f_Frames(1);
		for (int i = 1; i <= _moves * 3 / 2; i++)
		{
			Input.mousePosition = Vector3.Lerp(from.Value, to.Value, (float)i / _moves);
			f_Frames(1);
		}
		Input.m_Held = false;
		Input.m_Up = true;
		f_Frames(1);
	}

	static Vector3? f_ScreenPoint(string _name)
	{
		GameObject go = GameObject.Find(_name);
		if (go == null)
		{
			Debug.Log("no " + _name + " on the screen");
			return null;
		}
		Vector3 point = Camera.main.WorldToScreenPoint(go.transform.position);
		return new Vector3(point.x, point.y, 0);
	}

	/// <summary>
	/// The screen's stand-in: each active object with its position, sprite and text.
	/// </summary>
	static void f_Show()
	{
		foreach (GameObject go in Engine.ml_Objects.Where(o => o.activeInHierarchy))
		{
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			TextMesh tm = go.GetComponent<TextMesh>();
			Debug.Log("  " + go.name + " " + go.transform.position
				+ (sr != null && sr.enabled && sr.sprite != null ? " sprite " + sr.sprite.name : "")
				+ (sr != null && sr.color.a != 1 ? " alpha " + sr.color.a.ToString("0.00", CultureInfo.InvariantCulture) : "")
				+ (tm != null ? " text \"" + tm.text + "\"" : ""));
		}
	}
}
