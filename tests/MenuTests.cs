/*
 * Checks the screens around the levels: options, booklet, map, campaign, continue, the store
 * unlock and the rating prompt. Each test boots through Menu on chosen saved preferences, with
 * Scene building every later scene as it loads. It then sends the GameManager or a menu component
 * the messages its buttons send, and steps the host clock so loads and fades finish. Results are
 * read from PlayerPrefs, GameManager fields and statics, object positions and texts. Each test
 * checks the logged errors, and one restore path expects exactly one NullReferenceException.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Boot;
using static LevelScene;

public class MenuTests : GameTest
{
	[Fact]
	public void J2_OptionsStoreTheChoicesMoveTheDotsAndAFreshStartReadsThem()
	{
		GameManager game = Menu();
		game.SendMessage("Options");
		Host.Run(0.5f);
		Assert.Equal("Options", Application.loadedLevelName);

		// Hard stores Hard 1 and Insane 0, and SFX off stores NoSfx 1; the difficulty dot moves to
		// x 0.17.
		game.SendMessage("SetHard");
		game.SendMessage("SetSfxOff");
		game.SendMessage("SetMusicOff");
		Host.Run(1.5f);
		Assert.Equal((1, 0, 1), (PlayerPrefs.GetInt("Hard"), PlayerPrefs.GetInt("Insane"), PlayerPrefs.GetInt("NoSfx")));
		Assert.Equal(0.17f, X("dotDiff"));
		// Music off stops the channel within 1.5 s, while music on plays it again at once.
		Assert.False(MusicManager.Instance.channelOne.isPlaying);
		game.SendMessage("SetMusicOn");
		Assert.True(MusicManager.Instance.channelOne.isPlaying);
		// off and on again before the fade-out ends: the music plays on, at full volume
		game.SendMessage("SetMusicOff");
		Host.Run(0.2f);
		game.SendMessage("SetMusicOn");
		Host.Run(1.5f);
		Assert.True(MusicManager.Instance.channelOne.isPlaying);
		Assert.Equal(MusicManager.Instance.BgMusicVolume, MusicManager.Instance.channelOne.volume);
		game.SendMessage("BackToMenu");
		Host.Run(0.5f);
		Assert.Equal("Menu", Application.loadedLevelName);

		// The player starts the game again on the saved preferences.
		var saved = new[] { "Hard", "Insane", "NoMusic", "NoSfx", "NoInfo" }.Select(k => (k, PlayerPrefs.GetInt(k))).ToArray();
		// NewPlayer resets statics and the engine as a new start would, so only the five saved
		// option keys carry into the second boot.
		NewPlayer();
		game = Menu(saved);
		Assert.True(game.hard);
		game.SendMessage("Options");
		Host.Run(0.5f);
		// The dots are placed from the saved preferences alone, since nothing of the first
		// session's objects survives the reset.
		Assert.Equal(new[] { 0.17f, -1.15f, -0.21f, -1.15f },
			new[] { "dotDiff", "dotMusic", "dotSfx", "dotInfo" }.Select(d => X(d)));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J3_TheBookletShowsThePageTurnedTo()
	{
		GameManager game = Menu();
		game.SendMessage("Booklet");
		Host.Run(0.5f);
		Assert.Equal("Booklet", Application.loadedLevelName);
		TextMesh number = Find("Page").GetComponent<BookletManager>().pageText;
		Transform contents = Find("Contents").transform, page3 = Find("GetStarted").transform, page9 = Find("GetStarted7").transform;

		// Each press gets half a second for the page to move.
		void Press(string button) { game.SendMessage(button); Host.Run(0.5f); }

		Press("PreviousButton");
		// Previous on page 1 stays on page 1, with an empty number and the contents at x 0. Two
		// Next presses reach page 3 and move the contents out to x −10.
		Assert.Equal((1, "", 0f), (game.currentPage, number.text, contents.position.x));
		Press("NextButton");
		Press("NextButton");
		Assert.Equal(("3", 0f, -10f), (number.text, page3.position.x, contents.position.x));
		Press("BackToContents");
		// BackToContents followed by Chapter3 jumps straight to page 9.
		Press("Chapter3");
		Assert.Equal(("9", 0f, -10f), (number.text, page9.position.x, page3.position.x));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J4_BackFromTheMapGoesToTheHighScoreWithTheInGameUiHiddenAndTheMenuMusicBack()
	{
		GameManager game = Menu();
		game.SendMessage("ContinueGame");
		// Without the sewer key, continuing enters a level, and the in-game UI is active after 6.5
		// s.
		Host.Run(6.5f);
		Assert.True(game.hudManager.UI.active);
		game.SendMessage("Map");
		Host.Run(2.5f);
		Assert.Equal("Map", Application.loadedLevelName);

		game.SendMessage("BackToMenu");
		Host.Run(2f);
		// Back from the Map leads to HighScore, not Menu, hides the in-game UI and plays the first
		// channel again.
		Assert.Equal("HighScore", Application.loadedLevelName);
		Assert.False(game.hudManager.UI.active);
		Assert.True(MusicManager.Instance.channelOne.isPlaying);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J5_CampaignResetsTheProgressAndStartsThePrologWithItsHudAndTitle()
	{
		// The progress set here is overwritten by Campaign: score −50, health 5 of 5, the earth
		// and ice flames and hack device given, the sewer key taken, in both fields and prefs.
		GameManager game = Menu(("CurrentScore", 7000), ("CurrentHealthMax", 2), ("KeySewer", 1), ("EarthFlame", 0), ("HackDevice", 0));
		game.SendMessage("Campaign");
		Host.Run(0.3f);
		// The black overlay is fully opaque 0.3 s in, covering the load.
		Assert.Equal(1f, game.black.GetComponent<GUITexture>().color.a);
		Host.Run(2f);
		Assert.Equal("Prolog", Application.loadedLevelName);
		Assert.Equal((-50, 5, 5), (game.TotalScore, game.totalHealth, game.totalHealthMax));
		Assert.True(game.earthFlame && game.iceFlame && game.hackDevice && !game.keySewer);
		Assert.Equal((1, 1, 1, 0), (PlayerPrefs.GetInt("EarthFlame"), PlayerPrefs.GetInt("IceFlame"), PlayerPrefs.GetInt("HackDevice"), PlayerPrefs.GetInt("KeySewer")));
		Assert.True(game.hudManager.UI.active); // LevelLoaded, from the level's LevelControl
		Assert.Equal("", game.hudManager.gameTxt.text);

		// After 1.2 s more, the HUD shows the score and daruma count, and the level title appears.
		Host.Run(1.2f);
		Assert.Equal("-50", Txt("ScoreTxt"));
		Assert.Equal("x0", Txt("DarumaTxt"));
		Assert.Equal("Prologue - Cave Domalas", game.hudManager.gameTxt.text);
		Assert.Equal(GameManager.GameMode.Playing, game.gameMode);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J6_ContinueWithTheSewerKeyGoesToTheMapAndContinueAfterGameOverRestartsWithTwoLives()
	{
		// With the sewer key and GameOver set, continuing opens the Map with Buttons moved out to
		// x 10 and the game-over panel at x 0.
		GameManager game = Menu(("KeySewer", 1), ("GameOver", 1), ("CurrentScore", 9000), ("CurrentHealthMax", 4), (Flags.saveId_gameUnlocked, 1));
		game.SendMessage("ContinueGame");
		Host.Run(2.5f);
		Assert.Equal("Map", Application.loadedLevelName);
		Transform buttons = Find("Buttons").transform, gameOver = Find("GameOver").transform;
		Assert.Equal((10f, 0f), (buttons.position.x, gameOver.position.x));

		game.SendMessage("ContinueGameOver");
		// ContinueGameOver zeroes the score, refills health to the max of 4, gives two lives,
		// clears gameOver, saves all of it and swaps the two panels.
		Assert.Equal((0, 4, 2, false), (game.TotalScore, game.totalHealth, game.totalLives, game.gameOver));
		Assert.Equal((0, 2, 0), (PlayerPrefs.GetInt("CurrentScore"), PlayerPrefs.GetInt("CurrentLives"), PlayerPrefs.GetInt("GameOver")));
		Assert.Equal((0f, 10f), (buttons.position.x, gameOver.position.x));
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData("Warehouse2", "KeyWarehouse", 1, "Find the warehouse key to unlock the door.")]
	[InlineData("Warehouse3", "CurrentECardST", 5, "You need the 5 e-cards to open the security door.")]
	[InlineData("Water", "ArtificialGills", 1, "You need the artificial gills gadget to be able to survive below water.")]
	[InlineData("SkyTower", "Gloves", 1, "Find the titanium gloves to be able to climb the skyscraper.")]
	[InlineData("Castle", "EGenerator", 1, "You can enter the castle through the portal on the sky ship.")]
	public void J7_TheMapSavesTheProgressAndEachGatedLevelWantsItsItem(string level, string item, int value, string hint)
	{
		// Runs once without the item and once with it, each as a fresh player.
		foreach (bool has in new[] { false, true })
		{
			NewPlayer();
			// the Map fills the health up, but not in the Fist's second chance (SameLife)
			GameManager game = Menu(("CurrentHealthMax", 3), ("CurrentHealth", 1), ("CurrentScore", 4000), (item, has ? value : 0), ("SameLife", has ? 1 : 0));
			game.SendMessage("Map");
			Host.Run(2.5f);
			Assert.Equal("Map", Application.loadedLevelName);
			// Entering the Map saves: health refills to the max of 3 unless SameLife is set, and
			// the score of 4000 is kept.
			Assert.Equal((3, has ? 1 : 3, 4000), (PlayerPrefs.GetInt("CurrentHealthMax"), PlayerPrefs.GetInt("CurrentHealth"), PlayerPrefs.GetInt("CurrentScore")));

			TextMesh mapText = Find("MapText").GetComponent<MapManager>().displayText;
			game.SendMessage(level);
			// Without the item, the level message leaves the hint and the Map stays loaded; with
			// it, the text stays empty and the level loads. In both cases the text is empty 3.5 s
			// later.
			Assert.Equal(has ? "" : hint, mapText.text);
			Host.Run(3.5f);
			Assert.Equal(has ? level : "Map", Application.loadedLevelName);
			Assert.Equal("", mapText.text);
			Assert.Empty(Host.Errors);
		}
	}

	[Theory]
	[InlineData("UnlockGame", false)]
	[InlineData("UnlockGame", true)]
	[InlineData("RestorePurchases", true)]
	public void J8_TheLockedMapHidesItsButtonsAndTheStoreUnlocksOnlyWhenPaid(string message, bool pays)
	{
		// Game over with no unlock saved: once ContinueGameOver swaps the panels, the map buttons
		// stay out at x 10 and the buy button shows.
		GameManager game = Menu(("KeySewer", 1), ("GameOver", 1));
		game.SendMessage("ContinueGame");
		Host.Run(2.5f);
		PurchaseGUIController purchase = Find("PurchaseGUI").GetComponent<PurchaseGUIController>();
		GameObject buttons = Find("Buttons"), buy = purchase.removeAllLevelsBuyButton, waiting = purchase.purchaseInProgressRoot;
		game.SendMessage("ContinueGameOver");
		Assert.Equal(10f, buttons.transform.position.x);
		Assert.True(buy.active);

		// This switch decides whether the store answers the request as paid.
		AppStore.PaysForTests = pays;
		purchase.SendMessage(message);
		Host.Run(0.5f);
		// Half a second in, the request is pending: the waiting overlay shows instead of the buy
		// button.
		Assert.True(StoreKitController.Instance().PurchaseInProgress);
		Assert.True(waiting.active);
		Assert.False(buy.active);

		Host.Run(1f);
		Assert.False(StoreKitController.Instance().PurchaseInProgress);
		Assert.False(waiting.active);
		Assert.Equal(pays, GameManager.gameUnlocked);
		// A paid answer sets the static, saves 1 and brings the buttons to x 0. An unpaid one
		// saves nothing, so the default −1 comes back, and the buttons stay out.
		Assert.Equal(pays ? 1 : -1, PlayerPrefs.GetInt(Flags.saveId_gameUnlocked, -1));
		Assert.Equal(pays ? 0f : 10f, buttons.transform.position.x);
		Assert.Equal(!pays, buy.active);
		Assert.Empty(Host.Errors);

		// A paid answer that comes after the player has left the Map for a level still ends the purchase (BoughtGame
		// then finds no Buttons and throws): the next Map shows its GUI, not the waiting overlay.
		if (message != "RestorePurchases") return;
		// The restore branch leaves for the Sewer before the store's answer comes.
		game.SendMessage("Sewer");
		Host.Run(1f);
		purchase.SendMessage(message);
		Host.Run(1.5f);
		Assert.Equal("Sewer", Application.loadedLevelName);
		Assert.StartsWith("NullReferenceException", Assert.Single(Host.Errors));
		game.SendMessage("Map");
		Host.Run(3f);
		Assert.False(Find("PurchaseGUI").GetComponent<PurchaseGUIController>().purchaseInProgressRoot.active);
	}

	[Fact]
	public void J9_RatingYesInTheSewerAddsItsBonusAndOpensTheStorePageAndRatingNoIsRemembered()
	{
		GameManager game = Menu(("ScoreSewer", 1000));
		game.SendMessage("ContinueGame");
		Host.Run(4f);
		Assert.Equal("Sewer", Application.loadedLevelName);

		// RatingYes raises the score from what the Sewer start gave to 6000 and opens a store
		// page. It saves ShowRate, while RatingNo saves ShowRate2.
		game.SendMessage("RatingYes");
		Host.Run(1.5f);
		Assert.Equal(6000, game.TotalScore);
		Assert.Equal("6000", Txt("ScoreTxt"));
		Assert.Contains("CyberGargoyle", Application.openedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("ShowRate"));
		game.SendMessage("RatingNo");
		Assert.Equal(1, PlayerPrefs.GetInt("ShowRate2"));
		Assert.Empty(Host.Errors);
	}

	// Boots on the given saved preferences into the menu, the later scenes built as they load.
	static GameManager Menu(params (string key, int value)[] prefs)
	{
		GameManager game = Boot(prefs);
		// The hook is set after Boot, so only the scenes loaded later pass through Scene.
		Host.SceneLoaded = Scene;
		Host.Run(3f);
		return game;
	}

	// A fresh player as each test starts with (the base constructor): statics as at load, engine emptied.
	static void NewPlayer() { new MenuTests(); }
}
