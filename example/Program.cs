// The start: creates what the first scene holds, runs frames, and sends each line of standard input
// to GameManager as a menu button would (a key name presses that key for one frame).
using System;
using UnityEngine;

GameObject game = Boot.FirstScene();

Host.Run(3f);
Console.WriteLine("Loaded level: " + Application.loadedLevelName);
string line;
while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
{
	line = line.Trim();
	if (line.Length == 0) continue;
	if (Enum.TryParse(line, out KeyCode key)) Input.PressKey(key);
	else game.SendMessage(line);
	Host.Run(2.5f);
	Console.WriteLine("Loaded level: " + Application.loadedLevelName);
}
