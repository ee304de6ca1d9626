using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game anew in Main_Menu, with its own PlayerPrefs file, and reads what it prints.
public abstract class Harness : IDisposable
{
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Harness()
	{
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Console.SetOut(output);
		Restart();
	}

	// The static fields of the engine, stand-ins and game as they were before any test ran.
	static readonly (FieldInfo field, object value)[] initial = new[] { typeof(Host), typeof(AdsPlugin), typeof(Scenes) }
		.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

	// Engine and game start again from nothing; only the PlayerPrefs file stays.
	protected void Restart()
	{
		Host.Reset();
		foreach (var (field, value) in initial)
			field.SetValue(null, value == null || value is string || value.GetType().IsValueType ? value : Activator.CreateInstance(value.GetType()));
		Scenes.Register();
		Host.LoadScene("Main_Menu");
	}

	protected static void Run(params string[] commands)
	{
		foreach (var c in commands) Commands.Run(c);
	}

	protected static void Frames(int n) => Run("frames " + n);
	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static T Get<T>(string name) => Find(name).GetComponent<T>();
	protected static bool Shown(string name) => Find(name) != null;

	// The titles of the popups on the canvas.
	protected static string[] Popups()
	{
		var canvas = Find("Canvas").transform;
		return Enumerable.Range(0, canvas.childCount).Select(i => canvas.GetChild(i).GetComponent<GenericPopUp>())
			.Where(p => p != null).Select(p => p.title.text).ToArray();
	}

	// What was printed since the last call.
	protected string Output()
	{
		var text = output.ToString();
		Assert.DoesNotContain("Exception", text);
		output.GetStringBuilder().Clear();
		return text;
	}

	// The lines were printed since the last call, in this order.
	protected void Printed(params string[] lines)
	{
		var text = Output();
		int at = 0;
		foreach (var line in lines)
		{
			at = text.IndexOf(line, at, StringComparison.Ordinal);
			Assert.True(at >= 0, "Not printed in order: " + line + "\n" + text);
			at += line.Length;
		}
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("Exception", output.ToString());
	}
}
