// The start: plays the Unity player's part on the engine stand-in, from scene 0, with one command
// a line from standard input until its end or Quit.
using System;
using System.Reflection;
using UnityEngine;

Player.Start();
string line;
while (!Engine.quitAsked && (line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string command = words.Length > 0 ? words[0] : "", argument = words.Length > 1 ? words[1] : "";
	// The level's own objects that report to game (car body, parking spots, hitch) stand behind
	// call and set.
	game level = GameObject.Find("Level")?.GetComponent<game>();
	switch (command) {
		case "click" when words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y):
			Engine.Frame(click: (x, y));
			break;
		case "key" when words.Length == 2:
			Engine.Frame(key: argument);
			Engine.Frame();
			break;
		case "wait" when float.TryParse(argument, out float seconds):
			Engine.Wait(seconds);
			break;
		case "screen":
			Console.WriteLine("Scene " + Application.loadedLevel + ": " + Engine.scenes[Application.loadedLevel].name);
			foreach (GameObject gameObject in Engine.objects)
				if (gameObject.GetComponent<GUITexture>() is GUITexture texture)
					Console.WriteLine("  GUITexture " + gameObject.name + ": " + texture.texture?.name);
			foreach (GUIDraw draw in Engine.draws)
				Console.WriteLine($"  {draw.kind} {draw.name} \"{draw.text}\" at {draw.rect.x:0.#}, {draw.rect.y:0.#} size {draw.rect.width:0.#} x {draw.rect.height:0.#}");
			break;
		case "call" when level != null && typeof(game).GetMethod(argument, Type.EmptyTypes) is MethodInfo method:
			method.Invoke(level, null);
			break;
		case "set" when level != null && typeof(game).GetField(argument) is FieldInfo field && field.FieldType == typeof(bool):
			field.SetValue(level, true);
			break;
		default:
			Console.WriteLine("Commands: click X Y | key escape, r or f1 | wait SECONDS | screen | call Crashed or CargoLost | set carParked, trailerParked or connected");
			break;
	}
}
