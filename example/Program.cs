// The example's start: reads commands a line at a time and runs them on the stand-in engine.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	const string Usage = "Commands: frames N | send OBJECT METHOD [ARG ...] | move OBJECT X Y Z | axis NAME VALUE | show | quit";

	public static void Run(string line)
	{
		var a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		float[] f = new float[a.Length];
		bool numbers = true;
		for (int i = 2; i < a.Length; i++) numbers &= float.TryParse(a[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f[i]);
		switch (a[0])
		{
			case "frames" when a.Length == 2 && int.TryParse(a[1], out int n):
				for (; n > 0 && !Host.Quitting; n--) Host.Frame();
				return;
			case "send" when a.Length >= 3:
				if (Find(a[1]) is GameObject g)
				{
					var args = new object[a.Length - 3];
					for (int i = 3; i < a.Length; i++) args[i - 3] = int.TryParse(a[i], out int v) ? v : a[i];
					if (args.Length == 0) g.SendMessage(a[2]); else if (args.Length == 1) g.SendMessage(a[2], args[0]); else g.SendMessage(a[2], args);
				}
				return;
			case "move" when a.Length == 5 && numbers:
				if (Find(a[1]) is GameObject m) m.transform.position = new Vector3(f[2], f[3], f[4]);
				return;
			case "axis" when a.Length == 3 && numbers:
				CnControls.CnInputManager.SetAxis(a[1], f[2]);
				return;
			case "show" when a.Length == 1:
				foreach (var r in Host.Roots()) Show(r, "");
				return;
		}
		Console.WriteLine("Unknown command: " + line + "\n" + Usage);
	}

	static GameObject Find(string name)
	{
		var g = GameObject.Find(name);
		if (g == null) Console.WriteLine("No active object named " + name);
		return g;
	}

	static void Show(GameObject g, string indent)
	{
		if (!g.activeSelf) return;
		var s = indent + g.name;
		if (g.GetComponent<Text>() is Text t) s += " \"" + t.text?.Replace("\n", "\\n") + "\"";
		if (g.GetComponent<Image>() is Image i) s += " fill " + i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
		if (g.GetComponent<Animator>() is Animator an) s += " [" + an.state + "]";
		Console.WriteLine(s);
		for (int k = 0; k < g.transform.childCount; k++) Show(g.transform.GetChild(k).gameObject, indent + "  ");
	}
}

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.LoadScene("Main_Menu");
		string line;
		while (!Host.Quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			if (!line.TrimStart().StartsWith("#")) Commands.Run(line);
	}
}
