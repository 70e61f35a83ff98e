// The start: creates what the first scene holds and, as each later scene loads, what that scene holds; runs
// frames, and sends each line of standard input as a screen's button would: to GameManager where it receives
// it, else to the current screen's object that does, if any (a key name presses that key for one frame).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

GameObject game = Boot.FirstScene();
Host.SceneLoaded = Boot.Scene;

Host.Run(3f);
Console.WriteLine("Loaded level: " + Application.loadedLevelName);
string line;
while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
{
	line = line.Trim();
	if (line.Length == 0) continue;
	if (Enum.TryParse(line, out KeyCode key)) Input.PressKey(key);
	else
	{
		// The store is no screen's: its buttons reach it through the Map's PurchaseGUI.
		Component receiver = UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<Component>().Where(c => !(c is StoreKitController))
			.OrderBy(c => c.gameObject != game)
			.FirstOrDefault(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(m => m.Name == line));
		if (receiver) receiver.SendMessage(line);
		else Console.WriteLine("Nothing on " + Application.loadedLevelName + " receives " + line);
	}
	Host.Run(2.5f);
	Console.WriteLine("Loaded level: " + Application.loadedLevelName);
}
