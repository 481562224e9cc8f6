using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game at "Language", then reads a line at a time: tap NAME, hold NAME SECONDS,
/// wait SECONDS, send OBJECT METHOD [ARG]. After each line it prints the screen as text.
/// </summary>
public static class Program {

	static void Main () {
		scenes.register();
		Host.Load("Language");
		Host.Step();
		show();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) {continue;}
			Console.WriteLine("> " + line);
			try {
				switch (w[0]) {
					case "tap": scenes.hold(w[1], 0); break;
					case "hold": scenes.hold(w[1], number(w[2])); break;
					case "wait": Host.Run(number(w[1])); break;
					case "send": scenes.find(w[1]).SendMessage(w[2], w.Length > 3 ? arg(w[3]) : null); break;
					default: Console.WriteLine("unknown line"); break;
				}
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
			show();
		}
	}

	static float number (string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// An int, a float, true/false or x,y,z.
	static object arg (string s) {
		if (int.TryParse(s, out int i)) {return i;}
		if (bool.TryParse(s, out bool b)) {return b;}
		if (s.Contains(',')) {
			float[] v = s.Split(',').Select(number).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		return number(s);
	}

	// Each visible sprite with its colour, each Text, animator values, then what played and was logged.
	static void show () {
		Console.WriteLine(FormattableString.Invariant($"[{Host.scene} {Host.time:0.00}s]"));
		foreach (GameObject o in Host.objects.Where(o => o.activeInHierarchy)) {
			string view = "";
			SpriteRenderer r = o.GetComponent<SpriteRenderer>();
			if (r != null && r.enabled) {view += $" sprite {r.sprite?.name} {r.color}";}
			Text t = o.GetComponent<Text>();
			if (t != null) {view += $" text \"{t.text.Replace("\n", " / ")}\" {t.color}";}
			string a = o.GetComponent<Animator>()?.ToString();
			if (!string.IsNullOrEmpty(a)) {view += " animator " + a;}
			if (view != "") {Console.WriteLine($"  {o.name} at {o.transform.position}:{view}");}
		}
		if (Host.sounds.Count > 0) {Console.WriteLine("  sounds: " + string.Join(", ", Host.sounds));}
		foreach (string l in Host.log) {Console.WriteLine("  log: " + l);}
		Host.sounds.Clear();
		Host.log.Clear();
	}
}
