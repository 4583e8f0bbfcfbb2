// Does the engine's part for the demo: builds its scene, runs frames from typed commands
// ("click X Y", "wait S") and prints what the panel and the active helicopter show.
using System;
using System.Globalization;
using UnityEngine;

public static class Program{

	public static void Main(){
		// Invariant culture makes "0.5" parse the same on every system locale, and makes the
		// printed numbers use a dot.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Scene scene = new Scene();
		string line;
		// ReadLine gives null at the end of input, which ends the program.
		while ((line = Console.ReadLine()) != null){
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float x, y;
			// A command needs exactly its word count and numbers that parse. Anything else prints
			// the usage line and skips Show, so no frame runs for it.
			if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
				Scene.Click(x, y);
			else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out x))
				Scene.Run(x);
			else{
				Console.WriteLine("Commands: click X Y, wait S");
				continue;
			}
			Show(scene);
		}
	}

	private static void Show(Scene scene){
		// Only the last frame's controls are listed, because each frame clears GUI.drawn before
		// OnGUI runs.
		foreach (string control in GUI.drawn)
			Console.WriteLine("  [" + control + "]");
		// The active helicopter and dome are the first ones in their lists whose object is
		// switched on.
		AH_AnimationHelper helper	= scene.active;
		GameObject dome				= scene.activeDome;
		Camera camera				= scene.demo.DemoCamera;
		Console.WriteLine($"helicopter {helper.name}, dome {dome.name}");
		Console.WriteLine($"engineOn {helper.engineOn}, targetRPM {helper.targetRPM:F3}, currentRPM {helper.currentRPM:F3}");
		Console.WriteLine($"main rotor {helper.mainRotor.localEulerAngles}, tail rotor {helper.tailRotor.localEulerAngles}");
		Console.WriteLine($"pilot door {helper.pilotWindow.localEulerAngles.z:F1}, gunner door {helper.gunnerWindow.localEulerAngles.z:F1}, gun pod {helper.gunPod.localEulerAngles.y:F1}, guns {helper.guns.localEulerAngles.z:F1}");
		Console.WriteLine($"sound playing {helper.helicopterSound.isPlaying}, pitch {helper.helicopterSound.pitch:F2}, volume {helper.helicopterSound.volume:F2}");
		Console.WriteLine($"exhaust playing {helper.exhaustParticles.isPlaying}, speed {helper.exhaustParticles.startSpeed:F2}, particles {helper.exhaustParticles.maxParticles}");
		Console.WriteLine($"camera field of view {camera.fieldOfView:F1}, position {camera.transform.position}");
	}
}
