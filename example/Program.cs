using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the game from its first scene: one typed line a tap, a wait or a stand-in for the parts of
// the game not in this code; after each line it prints what changed.
var shown = new Dictionary<GameObject, bool>();
var texts = new Dictionary<Text, string>();
string scene = null;

void Snapshot() {
	shown = Engine.Objects.ToDictionary(o => o, o => o.activeSelf);
	texts = Engine.Objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).ToDictionary(t => t, t => t.text);
}

void Report() {
	if (SceneManager.GetActiveScene().name != scene) Console.WriteLine("scene: " + (scene = SceneManager.GetActiveScene().name));
	foreach (bool active in new[] { true, false }) {
		var changed = Engine.Objects.Where(o => shown.TryGetValue(o, out bool was) && was != o.activeSelf && o.activeSelf == active).Select(o => o.name);
		if (changed.Any()) Console.WriteLine((active ? "shown: " : "hidden: ") + string.Join(", ", changed));
	}
	foreach (var (text, was) in texts) {
		if (text.text != was) Console.WriteLine($"{text.gameObject.name}: {text.text}");
	}
	Console.WriteLine($"saved: level {PlayerPrefs.GetInt(StaticVariables.LevelPrefs)}, cash {PlayerPrefs.GetInt(StaticVariables.Cash)}");
	Snapshot();
}

Scenes.Loaded = Snapshot;
Scenes.Start();
Report();
for (string line; (line = Console.ReadLine()) != null; Report()) {
	Console.WriteLine("> " + line);
	if (!Scenes.Line(line)) Console.WriteLine("no such line: " + line);
}
