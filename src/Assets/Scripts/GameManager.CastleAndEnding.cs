/*
 * Runs the level-entry, menu, rating and continue flows, the touch-button handlers, and the score,
 * health, lives, flight and collectible counters for the game manager. Entry points such as Castle
 * and CastleBoss set currentLevel and start LoadNextLevel, while the counter methods change a
 * field and then push the new value to HUD objects found by exact name through GameObject.Find.
 * The flight meter is a repeating invoke: UpdateFlyStart schedules UpdateFlyTime, UpdateFlyTime
 * cancels itself when the meter runs out, and UpdateFlyRefuel and UpdateWings cancel and restart
 * it. The input handlers share one set of button flags, and DeActivateControls and
 * ReActivateControls gate all of them through UiDeactivated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameManager : MonoBehaviour
{
		/// <summary>
		/// When eGenerator is set, records "Castle" as the current level, reloads every castle
		/// pickup flag from PlayerPrefs and starts loading; otherwise it only asks the MapText
		/// object's MapManager to show the castle text, leaving currentLevel and all flags
		/// unchanged.
		/// </summary>
		public void Castle 
		()
		{	
				if (eGenerator)
				{
						currentLevel = "Castle";						
						// CASTLE				
						castleWall1 = PlayerPrefs.GetInt("CastleWall1", 0) == 1;
						castleWall2 = PlayerPrefs.GetInt("CastleWall2", 0) == 1;
						castleWall3 = PlayerPrefs.GetInt("CastleWall3", 0) == 1;
						castleWall4 = PlayerPrefs.GetInt("CastleWall4", 0) == 1;
						castleWall5 = PlayerPrefs.GetInt("CastleWall5", 0) == 1;
						castleWall6 = PlayerPrefs.GetInt("CastleWall6", 0) == 1;	
						castleWall7 = PlayerPrefs.GetInt("CastleWall7", 0) == 1;
						castleWall8 = PlayerPrefs.GetInt("CastleWall8", 0) == 1;
						castleWall9 = PlayerPrefs.GetInt("CastleWall9", 0) == 1;
						castleWall10 = PlayerPrefs.GetInt("CastleWall10", 0) == 1;
						castleWall11 = PlayerPrefs.GetInt("CastleWall11", 0) == 1;
						castleWall12 = PlayerPrefs.GetInt("CastleWall12", 0) == 1;
						castleWall13 = PlayerPrefs.GetInt("CastleWall13", 0) == 1;
				
						castleHealth1 = PlayerPrefs.GetInt("CastleHealth1", 0) == 1;
						castleHealth2 = PlayerPrefs.GetInt("CastleHealth2", 0) == 1;
						castleHealth3 = PlayerPrefs.GetInt("CastleHealth3", 0) == 1;

						castleLife1 = PlayerPrefs.GetInt("CastleLife1", 0) == 1;
						castleLife2 = PlayerPrefs.GetInt("CastleLife2", 0) == 1;
				
						castleDaruma1 = PlayerPrefs.GetInt("CastleDaruma1", 0) == 1;
						castleDaruma2 = PlayerPrefs.GetInt("CastleDaruma2", 0) == 1;
						castleDaruma3 = PlayerPrefs.GetInt("CastleDaruma3", 0) == 1;
						castleDaruma4 = PlayerPrefs.GetInt("CastleDaruma4", 0) == 1;
						castleDaruma5 = PlayerPrefs.GetInt("CastleDaruma5", 0) == 1;
						castleDaruma6 = PlayerPrefs.GetInt("CastleDaruma6", 0) == 1;
						castleDaruma7 = PlayerPrefs.GetInt("CastleDaruma7", 0) == 1;
						castleDaruma8 = PlayerPrefs.GetInt("CastleDaruma8", 0) == 1;

						castleChestKey1 = PlayerPrefs.GetInt("CastleChestKey1", 0) == 1;
						castleChestKey2 = PlayerPrefs.GetInt("CastleChestKey2", 0) == 1;
						castleChestKey3 = PlayerPrefs.GetInt("CastleChestKey3", 0) == 1;
						castleChestKey4 = PlayerPrefs.GetInt("CastleChestKey4", 0) == 1;
						castleChestKey5 = PlayerPrefs.GetInt("CastleChestKey5", 0) == 1;
						castleChestKey6 = PlayerPrefs.GetInt("CastleChestKey6", 0) == 1;
						castleChestKey7 = PlayerPrefs.GetInt("CastleChestKey7", 0) == 1;
						castleChestKey8 = PlayerPrefs.GetInt("CastleChestKey8", 0) == 1;
						castleChestKey9 = PlayerPrefs.GetInt("CastleChestKey9", 0) == 1;
						castleChestKey10 = PlayerPrefs.GetInt("CastleChestKey10", 0) == 1;
						castleChestKey11 = PlayerPrefs.GetInt("CastleChestKey11", 0) == 1;
						castleChestKey12 = PlayerPrefs.GetInt("CastleChestKey12", 0) == 1;
						castleChestKey13 = PlayerPrefs.GetInt("CastleChestKey13", 0) == 1;
						castleChestKey14 = PlayerPrefs.GetInt("CastleChestKey14", 0) == 1;
						castleChestKey15 = PlayerPrefs.GetInt("CastleChestKey15", 0) == 1;
						castleChestKey16 = PlayerPrefs.GetInt("CastleChestKey16", 0) == 1;
						castleChestKey17 = PlayerPrefs.GetInt("CastleChestKey17", 0) == 1;
						castleChestKey18 = PlayerPrefs.GetInt("CastleChestKey18", 0) == 1;

						// The platin flags run from 1 to 35, while the chest and chest-key flags
						// each run from 1 to 18, so adding an item means adding both a field and a
						// matching key line here.
						castlePlatin1 = PlayerPrefs.GetInt("CastlePlatin1", 0) == 1;
						castlePlatin2 = PlayerPrefs.GetInt("CastlePlatin2", 0) == 1;
						castlePlatin3 = PlayerPrefs.GetInt("CastlePlatin3", 0) == 1;
						castlePlatin4 = PlayerPrefs.GetInt("CastlePlatin4", 0) == 1;
						castlePlatin5 = PlayerPrefs.GetInt("CastlePlatin5", 0) == 1;
						castlePlatin6 = PlayerPrefs.GetInt("CastlePlatin6", 0) == 1;	
						castlePlatin7 = PlayerPrefs.GetInt("CastlePlatin7", 0) == 1;
						castlePlatin8 = PlayerPrefs.GetInt("CastlePlatin8", 0) == 1;
						castlePlatin9 = PlayerPrefs.GetInt("CastlePlatin9", 0) == 1;
						castlePlatin10 = PlayerPrefs.GetInt("CastlePlatin10", 0) == 1;
						castlePlatin11 = PlayerPrefs.GetInt("CastlePlatin11", 0) == 1;
						castlePlatin12 = PlayerPrefs.GetInt("CastlePlatin12", 0) == 1;	
						castlePlatin13 = PlayerPrefs.GetInt("CastlePlatin13", 0) == 1;
						castlePlatin14 = PlayerPrefs.GetInt("CastlePlatin14", 0) == 1;
						castlePlatin15 = PlayerPrefs.GetInt("CastlePlatin15", 0) == 1;
						castlePlatin16 = PlayerPrefs.GetInt("CastlePlatin16", 0) == 1;
						castlePlatin17 = PlayerPrefs.GetInt("CastlePlatin17", 0) == 1;
						castlePlatin18 = PlayerPrefs.GetInt("CastlePlatin18", 0) == 1;	
						castlePlatin19 = PlayerPrefs.GetInt("CastlePlatin19", 0) == 1;
						castlePlatin20 = PlayerPrefs.GetInt("CastlePlatin20", 0) == 1;
						castlePlatin21 = PlayerPrefs.GetInt("CastlePlatin21", 0) == 1;
						castlePlatin22 = PlayerPrefs.GetInt("CastlePlatin22", 0) == 1;
						castlePlatin23 = PlayerPrefs.GetInt("CastlePlatin23", 0) == 1;
						castlePlatin24 = PlayerPrefs.GetInt("CastlePlatin24", 0) == 1;	
						castlePlatin25 = PlayerPrefs.GetInt("CastlePlatin25", 0) == 1;
						castlePlatin26 = PlayerPrefs.GetInt("CastlePlatin26", 0) == 1;
						castlePlatin27 = PlayerPrefs.GetInt("CastlePlatin27", 0) == 1;
						castlePlatin28 = PlayerPrefs.GetInt("CastlePlatin28", 0) == 1;
						castlePlatin29 = PlayerPrefs.GetInt("CastlePlatin29", 0) == 1;
						castlePlatin30 = PlayerPrefs.GetInt("CastlePlatin30", 0) == 1;	
						castlePlatin31 = PlayerPrefs.GetInt("CastlePlatin31", 0) == 1;
						castlePlatin32 = PlayerPrefs.GetInt("CastlePlatin32", 0) == 1;
						castlePlatin33 = PlayerPrefs.GetInt("CastlePlatin33", 0) == 1;
						castlePlatin34 = PlayerPrefs.GetInt("CastlePlatin34", 0) == 1;
						castlePlatin35 = PlayerPrefs.GetInt("CastlePlatin35", 0) == 1;

						castleChest1 = PlayerPrefs.GetInt("CastleChest1", 0) == 1;
						castleChest2 = PlayerPrefs.GetInt("CastleChest2", 0) == 1;
						castleChest3 = PlayerPrefs.GetInt("CastleChest3", 0) == 1;
						castleChest4 = PlayerPrefs.GetInt("CastleChest4", 0) == 1;
						castleChest5 = PlayerPrefs.GetInt("CastleChest5", 0) == 1;
						castleChest6 = PlayerPrefs.GetInt("CastleChest6", 0) == 1;
						castleChest7 = PlayerPrefs.GetInt("CastleChest7", 0) == 1;
						castleChest8 = PlayerPrefs.GetInt("CastleChest8", 0) == 1;
						castleChest9 = PlayerPrefs.GetInt("CastleChest9", 0) == 1;
						castleChest10 = PlayerPrefs.GetInt("CastleChest10", 0) == 1;
						castleChest11 = PlayerPrefs.GetInt("CastleChest11", 0) == 1;
						castleChest12 = PlayerPrefs.GetInt("CastleChest12", 0) == 1;
						castleChest13 = PlayerPrefs.GetInt("CastleChest13", 0) == 1;
						castleChest14 = PlayerPrefs.GetInt("CastleChest14", 0) == 1;
						castleChest15 = PlayerPrefs.GetInt("CastleChest15", 0) == 1;
						castleChest16 = PlayerPrefs.GetInt("CastleChest16", 0) == 1;
						castleChest17 = PlayerPrefs.GetInt("CastleChest17", 0) == 1;
						castleChest18 = PlayerPrefs.GetInt("CastleChest18", 0) == 1;

						castlePiece1 = PlayerPrefs.GetInt("CastlePiece1", 0) == 1;
						castlePiece2 = PlayerPrefs.GetInt("CastlePiece2", 0) == 1;
						castlePiece3 = PlayerPrefs.GetInt("CastlePiece3", 0) == 1;
						castlePiece4 = PlayerPrefs.GetInt("CastlePiece4", 0) == 1;
						castlePiece5 = PlayerPrefs.GetInt("CastlePiece5", 0) == 1;
						castlePiece6 = PlayerPrefs.GetInt("CastlePiece6", 0) == 1;
						castlePiece7 = PlayerPrefs.GetInt("CastlePiece7", 0) == 1;
						castlePiece8 = PlayerPrefs.GetInt("CastlePiece8", 0) == 1;
						castlePiece9 = PlayerPrefs.GetInt("CastlePiece9", 0) == 1;
						castlePiece10 = PlayerPrefs.GetInt("CastlePiece10", 0) == 1;
						castlePiece11 = PlayerPrefs.GetInt("CastlePiece11", 0) == 1;
						castlePiece12 = PlayerPrefs.GetInt("CastlePiece12", 0) == 1;
						castlePiece13 = PlayerPrefs.GetInt("CastlePiece13", 0) == 1;
						castlePiece14 = PlayerPrefs.GetInt("CastlePiece14", 0) == 1;
						castlePiece15 = PlayerPrefs.GetInt("CastlePiece15", 0) == 1;
						castlePiece16 = PlayerPrefs.GetInt("CastlePiece16", 0) == 1;
						castlePiece17 = PlayerPrefs.GetInt("CastlePiece17", 0) == 1;
						castlePiece18 = PlayerPrefs.GetInt("CastlePiece18", 0) == 1;
						castlePiece19 = PlayerPrefs.GetInt("CastlePiece19", 0) == 1;
						castlePiece20 = PlayerPrefs.GetInt("CastlePiece20", 0) == 1;
						castlePiece21 = PlayerPrefs.GetInt("CastlePiece21", 0) == 1;
						castlePiece22 = PlayerPrefs.GetInt("CastlePiece22", 0) == 1;
						castlePiece23 = PlayerPrefs.GetInt("CastlePiece23", 0) == 1;
						castlePiece24 = PlayerPrefs.GetInt("CastlePiece24", 0) == 1;
						castlePiece25 = PlayerPrefs.GetInt("CastlePiece25", 0) == 1;
						castlePiece26 = PlayerPrefs.GetInt("CastlePiece26", 0) == 1;
						castlePiece27 = PlayerPrefs.GetInt("CastlePiece27", 0) == 1;
						castlePiece28 = PlayerPrefs.GetInt("CastlePiece28", 0) == 1;
						castlePiece29 = PlayerPrefs.GetInt("CastlePiece29", 0) == 1;
						castlePiece30 = PlayerPrefs.GetInt("CastlePiece30", 0) == 1;
						// LoadNextLevel is started only after all flags above have been assigned,
						// so the level load begins with the saved castle state already in the
						// fields.
						StartCoroutine (LoadNextLevel());
				}
				else
				{
						// Requires an active object named MapText with a MapManager component;
						// GameObject.Find returns null when none is active, and the next call
						// would then throw.
						GameObject MapT = GameObject.Find ("MapText");
						MapT.GetComponent<MapManager>().CastleText ();
				}
	
		}

		
		/// <summary>
		/// Unlike Castle, this does not check eGenerator or reload any saved flags; it sets night
		/// before loading so the boss level starts with night already true.
		/// </summary>
		public void CastleBoss
		()
		{	
				currentLevel = "CastleBoss";
				night = true;
				StartCoroutine (LoadNextLevel());
		}
		

		public void BackToMenu 
		()
		{	
				// Drops any pending callback, such as the IntroScreen callback that
				// ReadyToCallCredits stores, before switching to the menu.
				callbackDelegate = null;

				// From Map the route goes through the high-score sequence; from Options the
				// preferences are written to disk first; from any other level LoadMainMenu is
				// called directly and currentLevel keeps its old value.
				if (currentLevel == "Map")
				{
						currentLevel = "Menu";
						HighScoreQuit ();
				}
				else 
				{
						if (currentLevel == "Options")
						{	
								PlayerPrefs.Save ();
								currentLevel = "Menu";
						}
						this.LoadMainMenu ();
				}
		}

		public void HighScoreQuit
		()
		{	
				StartCoroutine (GoToHighScore ());
		}
		
		/// <summary>
		/// Sets the menu-music flag and fades out, then waits half a second of scaled game time
		/// before showing the high score, passing an empty string to SetGameText and stopping sound
		/// effects.
		/// </summary>
		public IEnumerator GoToHighScore 
		()
		{
				playMenuMusic = true;				
				FadeToBlack ();
				yield return new WaitForSeconds (0.5f);
				this.HighScore ();
				// SendMessage calls SetGameText on every component of this GameObject that defines
				// it.
				SendMessage ("SetGameText", string.Empty);
				MusicManager.Instance.StopFX ();;
		}

		
		/// <summary>
		/// In the Sewer level a yes answer also awards 5000 points and restores controls and play
		/// exactly as RatingNo does; in every level it records ratedYet under "ShowRate" and then
		/// opens an external link.
		/// </summary>
		public void RatingYes
		()
		{	
				if (currentLevel == "Sewer")
				{	
						showButtonsNow = false;
						UpdateScore (5000);
						GameObject Buttons = GameObject.Find ("UI-Buttons");
						Buttons.GetComponent<ButtonInGameControl>().MoveInsideScreen ();
						allowMapExitTrigger = true;
						ReActivateControls ();
						gameMode = GameMode.Playing;
				}
				
				ratedYet = true;
				// SetInt alone keeps the value in memory until PlayerPrefs is saved, which Unity
				// also does when the application quits normally.
				PlayerPrefs.SetInt ("ShowRate", ratedYet ? 1 : 0);
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.talraRix.CyberGargoyleTFM&hl=en");
		}

		

		/// <summary>
		/// Stores the refusal under "ShowRate2", separate from the "ShowRate" key used by
		/// RatingYes, then moves the in-game buttons back onto the screen, allows the map exit
		/// trigger and returns to the Playing mode.
		/// </summary>
		public void RatingNo
		()
		{
				showButtonsNow = false;
				alreadyAskedForRating = true;
				PlayerPrefs.SetInt ("ShowRate2", alreadyAskedForRating ? 1 : 0);

				GameObject Buttons = GameObject.Find ("UI-Buttons");
				Buttons.GetComponent<ButtonInGameControl>().MoveInsideScreen ();
				allowMapExitTrigger = true;
				ReActivateControls ();
				gameMode = GameMode.Playing;
		}
		
		/// <summary>
		/// The keySewer flag decides where play resumes: with it set the game goes to the Map,
		/// otherwise it restarts at the Sewer level.
		/// </summary>
		public void ContinueGame
		()
		{				
				if (keySewer)
				{
						Map ();
				}
				else
				{
						Sewer ();
				}
		}			

		/// <summary>
		/// Resets the game-over flag, score to 0, health to its current maximum and lives to 2, and
		/// calls Save so all four values reach disk before the screens flip.
		/// </summary>
		public void ContinueGameOver
		()
		{	
				gameOver = false;
				PlayerPrefs.SetInt ("GameOver", gameOver ? 1 : 0);

				totalScore = 0;
				PlayerPrefs.SetInt ("CurrentScore", totalScore);
			
				totalHealth = totalHealthMax;
				PlayerPrefs.SetInt ("CurrentHealth", totalHealth);
		
				totalLives = 2;
				PlayerPrefs.SetInt ("CurrentLives", totalLives);
				PlayerPrefs.Save ();
		
				// The Buttons object is flipped only when the game is unlocked, but the GameOver
				// object is always flipped; both must exist and be active, or Find returns null.
				GameObject Buttons = GameObject.Find ("Buttons");
				if (gameUnlocked)
						Buttons.GetComponent<FlipControl> ().ContinueCurrentGame ();
				GameObject GameOver = GameObject.Find ("GameOver");
				GameOver.GetComponent<FlipControl> ().ContinueCurrentGame ();
		}
		
		/// <summary>
		/// Flips the Buttons object to continue the game and flips the back button to its purchase
		/// state; both objects must be active in the scene.
		/// </summary>
		public void	BoughtGame
		()
		{
				GameObject Buttons = GameObject.Find ("Buttons");
				Buttons.GetComponent<FlipControl> ().ContinueCurrentGame ();
				GameObject ButBack = GameObject.Find ("Button_Back");
				ButBack.GetComponent<FlipControl> ().IAPButtonBack ();
		}

		/// <summary>
		/// A direction is accepted only while playing with controls enabled and while no direction
		/// flag is already set, so with left held a call to RightActivated returns without changing
		/// anything; accepting one clears attack, pause and jump.
		/// </summary>
		public void LeftActivated
		()
		{	
				if (gameMode != GameMode.Playing || leftButton || rightButton || downButton || upButton || UiDeactivated)
						return;
				leftButton = true;
				rightButton = false;
				downButton = false;
				upButton = false;
				attackButton = false;
				pauseButton = false;
				jumpButton = false;
				
		}
			
		public void RightActivated
		()
		{				
				if (gameMode != GameMode.Playing || leftButton || rightButton || downButton || upButton || UiDeactivated)
						return;
				rightButton = true;
				leftButton = false;
				downButton = false;
				upButton = false;
				attackButton = false;
				pauseButton = false;
				jumpButton = false;
		}
		
		public void UpActivated
		()
		{				
				if (gameMode != GameMode.Playing || leftButton || rightButton || downButton || upButton || UiDeactivated)
						return;
				upButton = true;
				rightButton = false;
				downButton = false;
				leftButton = false;
				attackButton = false;
				pauseButton = false;
				jumpButton = false;
		}
		
		public void DownActivated
		()
		{				
				if (gameMode != GameMode.Playing || leftButton || rightButton || downButton || upButton || UiDeactivated)
						return;
				downButton = true;
				rightButton = false;
				leftButton = false;
				upButton = false;
				attackButton = false;
				pauseButton = false;
				jumpButton = false;
		}

		/// <summary>
		/// Attack is guarded only by its own flag, not by the direction flags, so pressing attack
		/// while left is held sets attack and clears left and every other direction.
		/// </summary>
		public void AttackActivated
		()
		{
				if (gameMode != GameMode.Playing || UiDeactivated || attackButton)
						return;
				attackButton = true;
				jumpButton = false;
				leftButton = false;
				rightButton = false;
				downButton = false;
				upButton = false;
				pauseButton = false;

		}
		
		/// <summary>
		/// Jump follows the same rule as attack: it clears attack and every direction, but is
		/// refused only while jumpButton itself is already set.
		/// </summary>
		public void JumpActivated
		()
		{				
				if (gameMode != GameMode.Playing || UiDeactivated || jumpButton)
						return;

				jumpButton = true;
				attackButton = false;
				leftButton = false;
				rightButton = false;
				downButton = false;
				upButton = false;
				pauseButton = false;

		}
		
		/// <summary>
		/// Flame clears no other flag, so it can be combined with any direction, attack or jump;
		/// only PauseActivated clears it.
		/// </summary>
		public void FlameActivated
		()
		{				
				if (gameMode != GameMode.Playing || UiDeactivated || flameButton)
						return;

				flameButton = true;			
		}
		
		public void PauseActivated
		()
		{				
				// Pause clears every other button flag, flame included, but info is left as it is.
				if (gameMode != GameMode.Playing || UiDeactivated || pauseButton)
						return;

				pauseButton = true;
				leftButton = false;
				rightButton = false;
				downButton = false;
				upButton = false;
				attackButton = false;
				jumpButton = false;
				flameButton = false;
		}
		
		public void InfoActivated
		()
		{				
				// Info, like flame, is set on its own and leaves the other button flags unchanged.
				if (gameMode != GameMode.Playing || infoButton || UiDeactivated)
						return;
				infoButton = true;				
		}
		
		public void UpdateScore
		(int score)
		{
				StartCoroutine (FinalScore (score));
		}

		/// <summary>
		/// Shows the pending amount in PreScoreTxt for one second of scaled time, then adds it to
		/// totalScore with a cap of 999999 and clears the pending text. For example, with a total
		/// of 999000 and 5000 to add, 999999 − 999000 = 999 ≤ 5000, so the total becomes exactly
		/// 999999.
		/// </summary>
		IEnumerator FinalScore
		(int scoreToAdd)
		{				
				// Final Score
				GameObject HUDPSC = GameObject.Find ("PreScoreTxt");
				HUDPSC.GetComponent<HUDControl> ().SetPreScore (scoreToAdd.ToString ());
				yield return new WaitForSeconds (1f);
				// Once the total is already at the cap, the ScoreTxt display is not touched again,
				// but the pending text is still cleared below.
				if (totalScore < 999999)
				{
						if (999999 - totalScore <= scoreToAdd)
								totalScore = 999999;
						else
								totalScore = totalScore + scoreToAdd;

						GameObject HUDSC = GameObject.Find ("ScoreTxt");
						HUDSC.GetComponent<HUDControl> ().SetScore (totalScore.ToString ());
				}
				HUDPSC.GetComponent<HUDControl> ().SetPreScore (string.Empty);
		}

		/// <summary>
		/// Adds a signed amount and clamps the result to the range 0 to totalHealthMax. In Prolog2
		/// a drop to 0 or below instead leaves 1 health and sets ninjaInvisible: with 2 health and
		/// a change of −3 the result is 0 elsewhere and 1 in Prolog2. Calling it with 0 only clamps
		/// the value and refreshes the display.
		/// </summary>
		public void UpdateHealth
		(int health)
		{
				totalHealth = totalHealth + health;
				if (totalHealth > totalHealthMax)
					totalHealth = totalHealthMax;
				else if (totalHealth <= 0)
				{
					if (currentLevel != "Prolog2")
							totalHealth = 0;
					else
					{
							ninjaInvisible = true;
							totalHealth = 1;
					}
				}
			
				// All five health indicators are refreshed on every call, whatever the amount, so
				// each of these objects must be present in the scene.
				GameObject HUDH1 = GameObject.Find ("HUD_Health1");
				HUDH1.GetComponent<HUDControl> ().ReSetHUDHealth ();
				GameObject HUDH2 = GameObject.Find ("HUD_Health2");
				HUDH2.GetComponent<HUDControl> ().ReSetHUDHealth ();
				GameObject HUDH3 = GameObject.Find ("HUD_Health3");
				HUDH3.GetComponent<HUDControl> ().ReSetHUDHealth ();
				GameObject HUDH4 = GameObject.Find ("HUD_Health4");
				HUDH4.GetComponent<HUDControl> ().ReSetHUDHealth ();
				GameObject HUDH5 = GameObject.Find ("HUD_Health5");
				HUDH5.GetComponent<HUDControl> ().ReSetHUDHealth ();
		}
		
		public void UpdateLives
		(int life)
		{		
				// Below 7 lives any change is applied in full, so 6 + 2 gives 8. At 7 or more a
				// loss is still applied, but a gain is turned into 10000 points instead of lives,
				// and a change of 0 does nothing.
				if (totalLives < 7 || (totalLives >= 7 && life < 0))
						totalLives = totalLives + life;
				else if (totalLives >= 7 && life > 0)
						UpdateScore (10000);
				
				GameObject HUDL1 = GameObject.Find ("HUD_Lives1");
				HUDL1.GetComponent<HUDControl> ().ReSetHUDLives ();
				GameObject HUDL2 = GameObject.Find ("HUD_Lives2");
				HUDL2.GetComponent<HUDControl> ().ReSetHUDLives ();
				GameObject HUDL3 = GameObject.Find ("HUD_Lives3");
				HUDL3.GetComponent<HUDControl> ().ReSetHUDLives ();
				GameObject HUDL4 = GameObject.Find ("HUD_Lives4");
				HUDL4.GetComponent<HUDControl> ().ReSetHUDLives ();
				GameObject HUDL5 = GameObject.Find ("HUD_Lives5");
				HUDL5.GetComponent<HUDControl> ().ReSetHUDLives ();
				GameObject HUDL6 = GameObject.Find ("HUD_Lives6");
				HUDL6.GetComponent<HUDControl> ().ReSetHUDLives ();
				GameObject HUDL7 = GameObject.Find ("HUD_Lives7");
				HUDL7.GetComponent<HUDControl> ().ReSetHUDLives ();
		}
		


		/// <summary>
		/// Each call turns one remaining life into 10000 points with the bonus sound; with 2 lives,
		/// two calls award 20000 and the third call finds 0 lives, stops every invoke scheduled
		/// under this method's name and starts the wait for the credits.
		/// </summary>
		void AddExtraLives()
		{				
				if (totalLives > 0)
				{
					MusicManager.Instance.StartFX (bonusLifeSound);
					UpdateLives (-1);
					UpdateScore (10000);
				}
				else
				{
						CancelInvoke ("AddExtraLives");
						StartCoroutine (ReadyToCallCredits ());
				}
				
		}
		
		/// <summary>
		/// After 2.5 seconds of scaled time, switches to the Intro level and fades out, then stores
		/// IntroScreen as the callback; BackToMenu clears the same callback.
		/// </summary>
		IEnumerator ReadyToCallCredits
		()
		{				
				yield return new WaitForSeconds (2.5f);
				currentLevel = "Intro";
				FadeToBlack ();
				callbackDelegate = delegate{ IntroScreen ();};
		}


		/// <summary>
		/// Raises the maximum health by the given amount and refills health to the new maximum.
		/// UpdateHealth(0) then refreshes the five health indicators, and the max-health indicators
		/// 2 to 5 are refreshed after it.
		/// </summary>
		public void UpdateCarbon
		(int carbon)
		{				
				totalHealthMax = totalHealthMax + carbon;
				totalHealth = totalHealthMax;
				UpdateHealth (0);
				GameObject HUDHM2 = GameObject.Find ("HUD_HealthMax2");
				HUDHM2.GetComponent<HUDControl> ().ReSetHUDHealthMax ();
				GameObject HUDHM3 = GameObject.Find ("HUD_HealthMax3");
				HUDHM3.GetComponent<HUDControl> ().ReSetHUDHealthMax ();
				GameObject HUDHM4 = GameObject.Find ("HUD_HealthMax4");
				HUDHM4.GetComponent<HUDControl> ().ReSetHUDHealthMax ();
				GameObject HUDHM5 = GameObject.Find ("HUD_HealthMax5");
				HUDHM5.GetComponent<HUDControl> ().ReSetHUDHealthMax ();
		}

		/// <summary>
		/// Does nothing when flight is unlimited or the level is Water or WaterBoss. Otherwise the
		/// first tick comes after 0.1 s and then every 0.5 s; each call adds another schedule, and
		/// a single CancelInvoke by name stops all of them.
		/// </summary>
		public void UpdateFlyStart
		()
		{
				if (infiniteFly)
						return;
				
				if (currentLevel == "Water" || currentLevel == "WaterBoss")
						return;
				InvokeRepeating ("UpdateFlyTime", 0.1f, 0.5f);
		}

		/// <summary>
		/// A tick during Paused or EndOfLevel skips the decrement, so the meter holds its value.
		/// With flyTimeLeft 1 and usingFly 1, ticks show 0 down to −5; the tick that reaches −6
		/// stops the schedule and sets cannotFly without updating the meter.
		/// </summary>
		public void UpdateFlyTime
		()
		{	
				if (gameMode == GameMode.Paused || gameMode == GameMode.EndOfLevel)
						return;

				flyTimeLeft = flyTimeLeft - usingFly;
				if (flyTimeLeft <= -6)
				{  
						CancelInvoke ("UpdateFlyTime"); 
						cannotFly = true;
				}
				else
				{
						GameObject Fly = GameObject.Find ("FlyMeter");
						Fly.GetComponent<HUDControl> ().SetFlyTime (flyTimeLeft);
				}
		}
		
		/// <summary>
		/// Stops any running drain, refills the meter to flyTimeMax and shows it. When the
		/// refueling flag was set, it is cleared first and RefuelInProgress then decides whether
		/// the drain starts again.
		/// </summary>
		public void UpdateFlyRefuel
		()
		{	
				if (infiniteFly)
						return;

				CancelInvoke ("UpdateFlyTime");
				flyTimeLeft = flyTimeMax;
				GameObject Fly = GameObject.Find ("FlyMeter");
				Fly.GetComponent<HUDControl> ().SetFlyTime (flyTimeLeft);
				if (refueling)
				{
						refueling = false;
						RefuelInProgress ();
				}

		}
		
		/// <summary>
		/// Called right after the refill, so flyTimeLeft equals flyTimeMax and the first branch is
		/// the one taken, because flyTimeMax ≥ flyTimeMax − 6. The drain restarts only while the
		/// player is not grounded.
		/// </summary>
		private void RefuelInProgress
		()
		{
				if (flyTimeLeft >= flyTimeMax - 6)
				{
						if (!grounded)
						{
								InvokeRepeating ("UpdateFlyTime", 0.1f, 0.5f);
						}
				}
				else
				{
					RefuelInProgress ();
				}
		}
		
		/// <summary>
		/// Adds the change to the wing count and stores it under "NumberWings". At exactly 4 wings
		/// flight becomes unlimited with a full meter. Otherwise 3 wings give a maximum of 30, 2
		/// give 10, and any other count, including 0, 1, 5 or a negative number, gives 7. For
		/// example, going from 1 to 2 wings sets the maximum to 10 and refills the meter through
		/// Instance.
		/// </summary>
		public void UpdateWings
		(int wings)
		{	
				numberWings = numberWings + wings;
				PlayerPrefs.SetInt ("NumberWings", numberWings);
				if (numberWings == 4)
				{
						flyTimeMax = 30;
						// With infiniteFly set, UpdateFlyStart and UpdateFlyRefuel both return at
						// once, so no drain schedule starts again after this point.
						infiniteFly = true;
						CancelInvoke ("UpdateFlyTime");
						flyTimeLeft = flyTimeMax;
						GameObject Fly = GameObject.Find ("FlyMeter");
						Fly.GetComponent<HUDControl> ().SetFlyTime (flyTimeLeft);
						FlyTimeInfinity ();
				}
				else
				{						
						if (numberWings == 3)
								flyTimeMax = 30;
						else if (numberWings == 2)
								flyTimeMax = 10;
						else
								flyTimeMax = 7;

						Instance.refueling = true;
						Instance.UpdateFlyRefuel ();
				}
		}

		/// <summary>
		/// Called just after flyTimeLeft is set to flyTimeMax, so the first branch is the one taken
		/// and the FlyLayer object switches the HUD to its unlimited-flight layer.
		/// </summary>
		private void FlyTimeInfinity
		()
		{	
				if (flyTimeLeft >= flyTimeMax)
				{
						GameObject FlyLayer = GameObject.Find ("FlyLayer");
						FlyLayer.GetComponent<HUDControl> ().SetFlyLayer ();
				}
				else
				{
						FlyTimeInfinity ();
				}
		}

		
		public void UpdatePlatinPlate
		(int platinPlate)
		{
				totalPlatinPlate = totalPlatinPlate + platinPlate;
				// The bonus fires only when the running total equals exactly 250; going from 249
				// to 251 in a single call does not trigger it.
				if (totalPlatinPlate == 250)
				{
						MusicManager.Instance.StartFX (bonusLifeSound);
						SendMessage ("SetGameText", "All platin plates collected\nBonus: +50000");
						StartCoroutine (DeleteKeyPlatesText ());
				}
		}
		
		/// <summary>
		/// This method and the four counters below all follow one pattern: add the signed change
		/// without any clamp or save, then write "x" and the new total to a HUD text found by name.
		/// For example, a total of 3 plus 1 shows "x4".
		/// </summary>
		public void UpdateDaruma
		(int daruma)
		{
				totalDaruma = totalDaruma + daruma;
				GameObject DT = GameObject.Find ("DarumaTxt");
				DT.GetComponent<HUDControl> ().SetDaruma ("x" + totalDaruma.ToString ());
		}
		
		public void UpdateAshtamangala
		(int ashtamangala)
		{
				totalAshtamangala = totalAshtamangala + ashtamangala;
				GameObject AT = GameObject.Find ("AshtamangalaTxt");
				AT.GetComponent<HUDControl> ().SetAshtamangala ("x" + totalAshtamangala.ToString ());
		}
		
		public void UpdateECardsST
		(int eCardST)
		{
				totalECardST = totalECardST + eCardST;
				GameObject EST = GameObject.Find ("eCardSTTxt");
				EST.GetComponent<HUDControl> ().SetECardST ("x" + totalECardST.ToString ());
		}

		public void UpdateChestECard
		(int chestECard)
		{
				totalChestECard = totalChestECard + chestECard;
				GameObject ChE = GameObject.Find ("ChestECardTxt");
				ChE.GetComponent<HUDControl> ().SetChestECard ("x" + totalChestECard.ToString ());
		}

		public void UpdateChestKey
		(int chestKey)
		{
				totalChestKey = totalChestKey + chestKey;
				GameObject CK = GameObject.Find ("ChestKeyTxt");
				CK.GetComponent<HUDControl> ().SetChestKey ("x" + totalChestKey.ToString ());

	 	}

		/// <summary>
		/// Plays the alarm and sets conversationFly, which ReActivateControls later clears.
		/// GetComponentInChildren searches the BossGargoyle object and all of its children for the
		/// enemy script.
		/// </summary>
		public void CallGargoylusPrologue2
		()
		{
				MusicManager.Instance.StartFX (alarmSound);
				conversationFly = true;
				GameObject BoG = GameObject.Find ("BossGargoyle");
				BoG.GetComponentInChildren<EnemyControl> ().Prolog2Gargoyle ();
		}

		/// <summary>
		/// Each of these trigger methods finds one object by its exact scene name and runs its
		/// scripted action, so renaming the object in the scene breaks the call.
		/// </summary>
		public void CaveBossWall
		()
		{
				GameObject DWCB = GameObject.Find ("DestroyWallCB");
				DWCB.GetComponent<ObjectControlAnim> ().DestroyWallCaveBoss ();

		}

		/// <summary>
		/// The three workstation methods differ only in which laser-door object they find before
		/// calling DeactivateLaserDoor on it.
		/// </summary>
		public void Workstation1LaserDoor1
		()
		{
				GameObject LD1 = GameObject.Find ("LaserDoor1");
				LD1.GetComponent<ObjectControl2> ().DeactivateLaserDoor ();
		}

		public void Workstation2LaserDoor2
		()
		{
				GameObject LD2 = GameObject.Find ("LaserDoor2");
				LD2.GetComponent<ObjectControl2> ().DeactivateLaserDoor ();
		}

		public void Workstation3LaserDoor3
		()
		{
				GameObject LD3 = GameObject.Find ("LaserDoor3");
				LD3.GetComponent<ObjectControl2> ().DeactivateLaserDoor ();
		}

		/// <summary>
		/// In SkyShipBoss this also sets scientistContConv and gotHit, which ReActivateControls
		/// clears again only in that level. UiDeactivated makes every Activated handler above
		/// return early, canPause blocks the pause menu, and the player is stopped in place.
		/// </summary>
		public void DeActivateControls
		()
		{
				if (currentLevel == "SkyShipBoss")
				{
						scientistContConv = true;
						gotHit = true;
				}
			
				UiDeactivated = true;
				PauseMenu.canPause = false;
				GameObject CGar = GameObject.Find ("CyberGargoyle");
				CGar.GetComponent<PlayerControl> ().NotMoving ();
		}
		
		/// <summary>
		/// Besides lifting the input and pause blocks, this always sets useButton to true and
		/// clears conversationFly.
		/// </summary>
		public void ReActivateControls
		()
		{
				if (conversationFly)
				{
						conversationFly = false;
				}
				
				UiDeactivated = false;			
				PauseMenu.canPause = true;
				useButton = true;
				if (currentLevel == "SkyShipBoss")
				{
						gotHit = false;
						scientistContConv = false;
				}
		}


		/// <summary>
		/// Both flip methods require an active object named CyberGargoyle with PlayerControl; this
		/// one uses the normal flip and the Sky variant uses the sky-level flip.
		/// </summary>
		public void FlipPlayer
		()
		{
				GameObject CGar = GameObject.Find ("CyberGargoyle");
				CGar.GetComponent<PlayerControl> ().FlipPlayerNow ();
		}
		
		public void FlipPlayerSky
		()
		{
				GameObject CGar = GameObject.Find ("CyberGargoyle");
				CGar.GetComponent<PlayerControl> ().FlipPlayerSkyNow ();
		}
		
}
