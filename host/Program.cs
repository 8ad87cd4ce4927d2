// The host: starts the game at scene 0 (or --scene) and runs the commands read from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program {
	public static int Main(string[] args) {
		string scene = null, prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".match3-prefs.json");
		int seed = Environment.TickCount;
		var sets = new List<string>();
		for (int i = 0; i < args.Length; i++) {
			// v is the argument after args[i], or null when args[i] is the last one. Every known
			// option takes v as its value, and the i++ below skips past it.
			string v = i + 1 < args.Length ? args[i + 1] : null;
			switch (args[i]) {
			case "--scene": scene = v; break;
			case "--seed": seed = int.Parse(v); break;
			case "--prefs": prefs = v; break;
			case "--set": sets.Add(v); break;
			default:
				Console.Error.WriteLine("usage: host [--scene NAME] [--seed N] [--prefs FILE] [--set Component.field=value]...");
				return 2;
			}
			// This check runs after the switch, so an unknown flag reports usage first. For
			// example, "--scene" given last prints "missing value for --scene".
			if (v == null) { Console.Error.WriteLine("missing value for " + args[i]); return 2; }
			i++;
		}
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		var r = new Runner(prefs, seed, scene, sets);
		string line;
		while (!r.Quit && (line = Console.ReadLine()) != null) Console.Write(r.Exec(line));
		// Prefs are saved here too, so a session that ends at end of input keeps its changes.
		PlayerPrefs.Save();
		return 0;
	}
}
