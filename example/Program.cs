/*
 * Runs the game from text commands: Start resets Host, registers the Scenes builders, loads Level0
 * and runs one frame so that scene's scripts get their Start call. Main then passes each line of
 * standard input to Command until input ends, and the show command prints the active object tree
 * through Show.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads Level0, then reads one command a line from standard input.
/// </summary>
public static class Game {

	const string Commands = "Commands: wait SECONDS | click OBJECT METHOD | tap X Z | show";

	public static void Start()
	{
		Host.Reset();
		Scenes.Register();
		Host.Load("Level0");
		Host.Frame();
	}

	static void Main()
	{
		Start();
		Console.WriteLine(Commands);
		string line;
		while ((line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	public static void Command(string line)
	{
		// Runs of spaces collapse, so an empty or blank line gives no words and falls through to
		// the else branch, which prints the command list again.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds, x, z;
		// Host.Run rounds the seconds divided by 0.02 to whole frames, so "wait 0.1" runs 5 frames
		// and "wait 0.005" runs none.
		if (words.Length == 2 && words[0] == "wait" && Number(words[1], out seconds)) {
			Host.Run(seconds);
		}
		else if (words.Length == 3 && words[0] == "click") {
			// What an NGUI button does: a message to its target, then the frame goes on.
			GameObject target = GameObject.Find(words[1]);
			if (target == null) {
				Console.WriteLine("No active object " + words[1]);
				return;
			}
			// A missing method only logs an error, since SendMessage defaults to RequireReceiver.
			// The frame that follows lets the message's effects, such as a level load or a
			// destroy, take place at the frame's end.
			target.SendMessage(words[2]);
			Host.Frame();
		}
		else if (words.Length == 3 && words[0] == "tap" && Number(words[1], out x) && Number(words[2], out z)) {
			Host.Click(x, z);
			Host.Frame();
		}
		else if (words.Length == 1 && words[0] == "show") {
			Console.WriteLine(Application.loadedLevelName);
			foreach (GameObject root in Host.Roots) {
				Show(root, "");
			}
		}
		else {
			Console.WriteLine(Commands);
		}
	}

	static bool Number(string word, out float value)
	{
		// Invariant culture makes "0.5" parse with a dot whatever the machine's locale is.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>
	/// One line an active object, with what a player would see or hear of it, and its children below.
	/// </summary>
	static void Show(GameObject g, string indent)
	{
		if (!g.activeSelf) {
			return;
		}
		string line = indent + g.name + " [" + g.tag + "] " + g.transform.position + " y" + g.transform.eulerAngles.y;
		UILabel label = g.GetComponent<UILabel>();
		if (label != null && label.enabled) {
			line += " \"" + (label.text ?? "").Replace("\n", " / ") + "\"";
		}
		AudioSource audio = g.GetComponent<AudioSource>();
		if (audio != null && audio.isPlaying && audio.clip != null) {
			line += " plays " + audio.clip.name;
		}
		Renderer renderer = g.GetComponent<Renderer>();
		if (renderer != null && !renderer.material.color.Equals(default(Color))) {
			line += " colour " + renderer.material.color;
		}
		if (renderer != null && !renderer.material.GetTextureOffset("_MainTex").Equals(Vector2.zero)) {
			line += " texture offset " + renderer.material.GetTextureOffset("_MainTex");
		}
		ConstantForce force = g.GetComponent<ConstantForce>();
		if (force != null && !force.force.Equals(default(Vector3))) {
			line += " force " + force.force;
		}
		Console.WriteLine(line);
		foreach (Transform child in g.transform) {
			Show(child.gameObject, indent + "  ");
		}
	}
}
