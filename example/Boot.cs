// The first scene's content, as the inspector wires it: one persistent object carrying GameManager,
// HUDManager and LevelManager, its UI root, game text and black fader, and MusicManager on a child
// with two AudioSources and blank placeholder clips. Used by the start and by the tests.
using System.Reflection;
using UnityEngine;

public static class Boot
{
	public static GameObject FirstScene()
	{
		var game = new GameObject("GameManager") { active = false };
		var ui = new GameObject("UI");
		ui.transform.parent = game.transform;
		var gameTxt = new GameObject("GameTxt").AddComponent<TextMesh>();
		gameTxt.transform.parent = game.transform;
		var black = new GameObject("Black");
		black.AddComponent<GUITexture>();
		black.transform.parent = game.transform;
		var music = new GameObject("MusicManager");
		music.transform.parent = game.transform;

		var manager = game.AddComponent<GameManager>();
		var hud = game.AddComponent<HUDManager>();
		game.AddComponent<LevelManager>();
		var musicManager = music.AddComponent<MusicManager>();
		manager.black = black;
		manager.hudManager = hud;
		hud.UI = ui;
		hud.gameTxt = gameTxt;
		musicManager.channelOne = music.AddComponent<AudioSource>();
		musicManager.channelTwo = music.AddComponent<AudioSource>();
		foreach (object owner in new object[] { manager, musicManager })
			foreach (FieldInfo f in owner.GetType().GetFields())
				if (f.FieldType == typeof(AudioClip)) f.SetValue(owner, new AudioClip { name = f.Name });
		game.active = true;
		return game;
	}
}
