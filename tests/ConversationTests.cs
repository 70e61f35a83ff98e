using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ConversationTests : GameTest
{
	static float Z(string name) { return GameObject.Find(name).transform.position.z; }
	static string Text(string board) { return GameObject.Find(board).GetComponent<TextMesh>().text; }

	// The Prolog2 with its gargoyle, called in as the game calls it (GameManager.CallGargoylusPrologue2):
	// it walks up to the player and starts the talk.
	static (GameManager, EnemyControl) GargoyleTalks(params (string, int)[] prefs)
	{
		EnemyControl gargoyle = null;
		GameManager game = EnemyTests.Prolog2(() => gargoyle = EnemyTests.Enemy("BossGargoyle", "BossGargoyle", new Vector3(20.8f, 20f, 0f), "Body"), prefs);
		game.CallGargoylusPrologue2();
		Assert.True(EnemyTests.RunUntil(() => Text("ConvText") != "", 10f));
		return (game, gargoyle);
	}

	[Fact]
	public void J17_TheProlog2TalkShowsTheHeadsAndLinesSavesItselfAndHandsOverToTheGargoyle()
	{
		(GameManager game, EnemyControl gargoyle) = GargoyleTalks();
		var lines = new List<string>();
		Assert.Equal(0f, Z("HeadG"));
		Assert.Equal(game.playerCurrentPosition.x, GameObject.Find("TxtBGBoss").transform.position.x);
		Assert.Equal(-20.31f, Z("UI-Buttons"));
		Assert.True(game.UiDeactivated);
		while (Text("ConvText") != "")
		{
			if (!lines.Contains(Text("ConvText"))) lines.Add(Text("ConvText"));
			Assert.Equal(-20f, Z("CancelButton"));  // no skipping the first time
			Host.Run(0.5f);
		}

		Assert.Equal(3, lines.Count);
		Assert.Equal(-20f, Z("HeadG"));
		Assert.Equal(-10f, GameObject.Find("TxtBGBoss").transform.position.x);
		Assert.True(game.alreadyShowedGaM1);
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyShowedGaM1"));
		Assert.Equal(-0.31f, Z("UI-Buttons"));
		Assert.False(game.UiDeactivated);
		Host.Run(0.5f);
		Assert.Equal("walkAnim", EnemyTests.Clip(gargoyle));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J17_OnAReplayTheSkipButtonShowsAndCancelConvEndsTheTalkAtOnce()
	{
		(GameManager game, EnemyControl gargoyle) = GargoyleTalks(("AlreadyShowedGaM1", 1));
		Host.Run(2.6f);
		Assert.Equal(0f, Z("CancelButton"));
		Assert.NotEqual("", Text("ConvText"));

		game.SendMessage("CancelConv");
		Assert.Equal("", Text("ConvText"));
		Assert.Equal(-20f, Z("HeadG"));
		Assert.Equal(-20f, Z("CancelButton"));
		Assert.False(game.UiDeactivated);
		Host.Run(0.5f);
		Assert.Equal("walkAnim", EnemyTests.Clip(gargoyle));
		Host.Run(10f);
		Assert.Equal("", Text("ConvText"));  // the cancelled lines do not come back
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J17_TheChestBoardShowsWhatTheChestGaveThenClears()
	{
		GameManager game = EnemyTests.Enter("JovialinaS", "JovialinaS", new Vector3(10f, 20f, 0f), () =>
		{
			var chest = new GameObject("Chest") { active = false, tag = "ChestCity" };
			chest.transform.position = new Vector3(10f, 20f, 0f);
			chest.AddComponent<Collider>();
			var control = chest.AddComponent<ObjectControl2>();
			control.closed = new GameObject("Closed");
			control.open = new GameObject("Open");
			chest.active = true;
		}, ("CurrentChestECard", 1), ("NumberOfChestsCity", 1), ("NumberOfAvailablePiecesCity", 3), ("NumberOfAvailablePlatesCity", 0));
		Collider chestCollider = GameObject.Find("Chest").GetComponent<Collider>(), player = GameObject.Find("CyberGargoyle").GetComponent<Collider>();

		Host.Trigger("Stay", chestCollider, player);
		game.SendMessage("UpActivated");
		Host.Trigger("Stay", chestCollider, player);
		Host.Run(0.1f);
		Assert.Equal("+3 platin pieces", Text("ChestTxt"));
		Host.Run(1.5f);
		Assert.Equal("", Text("ChestTxt"));
		Assert.Empty(Host.Errors);
	}
}
