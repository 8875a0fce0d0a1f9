using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The example run as a player runs it, from scene 0, in a process of its own: its phone's language and its own PlayerPrefs.
/// </summary>
public sealed class Game : IDisposable
{
	public static readonly string[] ms_Goods = Enum.GetNames(typeof(C_Enums.Goods));
	public readonly string m_Phone;
	public readonly List<string> ml_Log = new List<string>();
	readonly Process m_Process;
	int m_Sync;

	/// <param name="_prefs">PlayerPrefs that the phone has before the start, a line each: key, tab, value.</param>
	public Game(string _lang = "en_US.UTF-8", string _phone = null, string _prefs = null)
	{
		// Each game gets a fresh folder unless a phone is passed in. Passing the same phone lets a
		// second game see the first one's PlayerPrefs.
		m_Phone = _phone ?? Directory.CreateTempSubdirectory().FullName;
		if (_prefs != null)
		{
			Directory.CreateDirectory(Path.Combine(m_Phone, "unity3d"));
			File.WriteAllText(Path.Combine(m_Phone, "unity3d", "playerprefs"), _prefs);
		}
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		info.Environment["LANG"] = _lang;
		// PlayerPrefs land under this folder in unity3d/playerprefs, which is where Pref reads
		// them.
		info.Environment["XDG_CONFIG_HOME"] = m_Phone;
		m_Process = Process.Start(info);
	}

	/// <summary>
	/// Types the commands and returns what the game logged while it ran them, to the end or to its quit.
	/// </summary>
	public string Run(string _commands)
	{
		// Each batch ends with a "#n" marker. Reading stops at the echo ending in "> #n", so
		// output from different batches never mixes.
		string mark = "> #" + ++m_Sync;
		try
		{
			// The game may already have quit and closed its input.
			m_Process.StandardInput.WriteLine(_commands + "\n#" + m_Sync);
		}
		catch (IOException)
		{
		}
		List<string> lines = new List<string>();
		// A null line means the process exited, for example after a quit.
		for (string line; (line = m_Process.StandardOutput.ReadLine()) != null && !line.EndsWith(mark);)
		{
			lines.Add(line);
		}
		ml_Log.AddRange(lines);
		Assert.DoesNotContain(lines, l => l.Contains("Exception"));
		return string.Join("\n", lines);
	}

	public bool Quit { get { return ml_Log.Any(l => l.EndsWith(" quit")); } }

	/// <summary>
	/// The object's line on the screen, from show: position, sprite, alpha and text.
	/// </summary>
	public string Screen(string _name)
	{
		// Drops the first word of each line, then matches the two-space indent and the name.
		return Run("show").Split('\n').Select(l => l.Substring(l.IndexOf(' ') + 1)).FirstOrDefault(l => l.StartsWith("  " + _name + " "));
	}

	public string Pref(string _key)
	{
		string file = Path.Combine(m_Phone, "unity3d", "playerprefs");
		return File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p[0] == _key).Select(p => p[1]).FirstOrDefault();
	}

	/// <summary>
	/// Plays from the menu to the warehouse, and returns the goods that the customer now wants.
	/// </summary>
	public string ToWarehouse()
	{
		string log = Run("tap play\nwait 48");
		return ms_Goods[int.Parse(Regex.Matches(log, @"(CurentGoods=|newGoods = )(\d+)").Last().Groups[2].Value)];
	}

	public int Price()
	{
		// price1 holds the tens and price0 the units, so "1" + "4" gives 14.
		return int.Parse(Screen("price1").Split(' ').Last() + Screen("price0").Split(' ').Last());
	}

	public void Dispose()
	{
		try
		{
			m_Process.StandardInput.Close();
		}
		catch (IOException)
		{
		}
		m_Process.WaitForExit();
	}
}
