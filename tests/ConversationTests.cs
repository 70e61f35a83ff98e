/*
 * Drives the game's talks through the real boot and levels: the first Prolog2 talk, the two-part
 * boss talks in Warehouse2Boss and LabBoss, skipping a talk already seen, and the chest board.
 * Heads and buttons are read by their z, where 0 is shown and -20 is away.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Boot;
using static LevelScene;

public class ConversationTests : GameTest
{
	// The Prolog2 with its gargoyle, called in as the game calls it (GameManager.CallGargoylusPrologue2):
	// it walks up to the player and starts the talk.
	static (GameManager, EnemyControl) GargoyleTalks(params (string, int)[] prefs)
	{
		EnemyControl gargoyle = null;
		GameManager game = EnemyTests.Prolog2(() => gargoyle = Enemy("BossGargoyle", "BossGargoyle", new Vector3(20.8f, 20f, 0f), "Body"), prefs);
		game.CallGargoylusPrologue2();
		RunUntil(() => Txt("ConvText") != "");
		return (game, gargoyle);
	}

	[Fact]
	public void J17_TheProlog2TalkShowsTheHeadsAndLinesSavesItselfAndHandsOverToTheGargoyle()
	{
		(GameManager game, EnemyControl gargoyle) = GargoyleTalks();
		var lines = new List<string>();
		// Plays the talk half a second at a time until the text empties, recording each line once,
		// as one line stays up over several steps.
		void Talk(string other)
		{
			while (Txt("ConvText") != "")
			{
				if (!lines.Contains(Txt("ConvText"))) lines.Add(Txt("ConvText"));
				bool playerSpeaks = Txt("ConvText").StartsWith("Cyber Gargoyle:");  // the speaker's head shows, the other's is away
				Assert.Equal((playerSpeaks, !playerSpeaks), (Z("HeadCG") == 0f, Z(other) == 0f));
				Assert.Equal(-20f, Z("CancelButton"));  // no skipping the first time
				Host.Run(0.5f);
			}
		}
		// At the first line, the gargoyle's head is in, the text board sits at the player's x, the
		// UI buttons are pushed 20 back from their resting -0.31, and input is blocked.
		Assert.Equal(0f, Z("HeadG"));
		Assert.Equal(game.playerCurrentPosition.x, X("TxtBGBoss"));
		Assert.Equal(-20.31f, Z("UI-Buttons"));
		Assert.True(game.UiDeactivated);
		Talk("HeadG");

		// After the talk, three distinct lines were shown, the head and board are parked away, the
		// seen flag is saved both in the game and in PlayerPrefs, and the UI works again.
		Assert.Equal(3, lines.Count);
		Assert.Equal(-20f, Z("HeadG"));
		Assert.Equal(-10f, X("TxtBGBoss"));
		Assert.True(game.alreadyShowedGaM1);
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyShowedGaM1"));
		Assert.Equal(-0.31f, Z("UI-Buttons"));
		Assert.False(game.UiDeactivated);
		Host.Run(0.5f);
		Assert.Equal("walkAnim", EnemyTests.Clip(gargoyle));
		Assert.Empty(Host.Errors);

		// The two-part talks: the second part of ScM1 (after the tank and the scientist grow) and of GaF1 (after the hack).
		game.SendMessage("Map");
		Host.Run(3f);
		EnemyTests.Load(game, "Warehouse2Boss", () => game.SendMessage("Warehouse2Boss"), new Vector3(23.2f, 20f, 0f), EnemyTests.bossScenes["Warehouse2Boss"]);
		// Each part is waited for in turn, since the text is empty between the two parts and Talk
		// returns as soon as it empties.
		for (int part = 0; part < 2; part++)
		{
			RunUntil(() => Txt("ConvText") != "");
			Talk("HeadS");
		}
		game.SendMessage("Map");
		Host.Run(3f);
		PlayerPrefs.SetInt("BossPoliceDefeated", 1);  // saved when the police was beaten
		EnemyTests.Load(game, "LabBoss", () => game.SendMessage("LabBoss"), new Vector3(23.6f, 20f, 0f), () =>
		{
			foreach (float x in new[] { 23.6f, 24f, 24.4f, 24.8f, 25.6f, 26f }) Object2("Workstation", "Workstation", new Vector3(x, 20f, 0f));
			On(Make("DefenseDome", "Untagged", new Vector3(24.2f, 20.4f, 0f)).AddComponent<ObjectControl>());
		});
		PressAt("UpActivated", Find("LabWorkstation1").GetComponent<ObjectControl2>());
		Talk("HeadGF");
		Assert.Contains("Cyber Gargoyle: At night.", lines);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J17_OnAReplayTheSkipButtonShowsAndCancelConvEndsTheTalkAtOnce()
	{
		(GameManager game, EnemyControl gargoyle) = GargoyleTalks(("AlreadyShowedGaM1", 1));
		// On a replay the skip button has come in by 2.6 seconds, while a line is still up.
		Host.Run(2.6f);
		Assert.Equal(0f, Z("CancelButton"));
		Assert.NotEqual("", Txt("ConvText"));

		// CancelConv clears the text, the head and the button within the call itself, with no
		// frame run.
		game.SendMessage("CancelConv");
		Assert.Equal("", Txt("ConvText"));
		Assert.Equal(-20f, Z("HeadG"));
		Assert.Equal(-20f, Z("CancelButton"));
		Assert.False(game.UiDeactivated);
		Host.Run(0.5f);
		Assert.Equal("walkAnim", EnemyTests.Clip(gargoyle));
		Host.Run(10f);
		Assert.Equal("", Txt("ConvText"));  // the cancelled lines do not come back
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J17_TheChestBoardShowsWhatTheChestGaveThenClears()
	{
		ObjectControl2 chest = null;
		EnemyTests.Enter("JovialinaS", "JovialinaS", new Vector3(10f, 20f, 0f), () => chest = Object2("Chest", "ChestCity", new Vector3(10f, 20f, 0f)),
			("CurrentChestECard", 1), ("NumberOfChestsCity", 1), ("NumberOfAvailablePiecesCity", 3), ("NumberOfAvailablePlatesCity", 0));

		PressAt("UpActivated", chest);
		Host.Run(0.1f);
		Assert.Equal("+3 platin pieces", Txt("ChestTxt"));
		Host.Run(1.5f);
		Assert.Equal("", Txt("ChestTxt"));
		Assert.Empty(Host.Errors);
	}
}
