/*
 * Plays scripted talks on its own object's TextMesh, one line every four seconds, picking the talk
 * from GameManager's current level and flags. The public entry points choose a talk name and part
 * index and hand them to Play, which shows the heads, background and cancel button, then starts
 * the PlayNow coroutine. PlayNow swaps heads when the speaker changes and calls EndPart after the
 * last line. EndPart hides the talk, then either starts an in-between action or saves the talk as
 * shown and returns control or the boss fight. The run counter stops a cancelled coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ConvManager : MonoBehaviour
{
	// PLACEHOLDER TEXT: the game's own words for these talks are not in the repository.
	// One entry per talk, under the name its AlreadyShowed flag is saved with; one array per part
	// (a new part where an enemy or the player acts in between); one "speaker: line" per turn.
	static Dictionary<string, string[][]> talks = new Dictionary<string, string[][]>
	{
		{ "GaM1", new string[][] { new string[] { "Gargoylus: So you found the lab.", "Cyber Gargoyle: Who are you?", "Gargoylus: Your end." } } },
		{ "GaM2", new string[][] { new string[] { "Gargoylus: You again.", "Cyber Gargoyle: This time I am ready.", "Gargoylus: We will see." } } },
		{ "GaM3", new string[][] { new string[] { "Gargoylus: Up here nobody helps you.", "Cyber Gargoyle: I need no help." } } },
		{ "ScM1", new string[][] { new string[] { "Dr. Lane: You will not get past my tank.", "Cyber Gargoyle: Watch me." },
		                           new string[] { "Dr. Lane: Now it is bigger.", "Cyber Gargoyle: Bigger is slower." } } },
		{ "ScM2", new string[][] { new string[] { "Dr. Lane: The lake is mine.", "Cyber Gargoyle: Not for long." } } },
		{ "ScM3", new string[][] { new string[] { "Dr. Lane: Welcome aboard.", "Cyber Gargoyle: It ends here." },
		                           new string[] { "Dr. Lane: Meet my colossus.", "Cyber Gargoyle: Another toy." },
		                           new string[] { "Dr. Lane: My colossus!", "Cyber Gargoyle: You are next." } } },
		{ "P", new string[][] { new string[] { "Police: Stop right there.", "Cyber Gargoyle: Make me." } } },
		{ "N", new string[][] { new string[] { "Ninja: You have come far.", "Ninja: Do you know whom you killed?" },
		                        new string[] { "Ninja: Now you remember.", "Cyber Gargoyle: Now I fight." } } },
		{ "GaF1", new string[][] { new string[] { "Cecilia: Thank you. Shut down the workstation.", "Cyber Gargoyle: I will." },
		                           new string[] { "Cecilia: It is off. Meet me in the forest.", "Cyber Gargoyle: At night." } } },
		{ "GaF2", new string[][] { new string[] { "Cecilia: You came.", "Cyber Gargoyle: Tell me what you know." } } },
		{ "ScF1", new string[][] { new string[] { "Scientist: You are awake at last.", "Cyber Gargoyle: Who are you?" } } },
		{ "ScF2", new string[][] { new string[] { "Scientist: The passage is further on.", "Cyber Gargoyle: Thanks." } } },
		{ "ScF3", new string[][] { new string[] { "Scientist: You made it this far.", "Cyber Gargoyle: Barely." } } },
		{ "ScF4", new string[][] { new string[] { "Scientist: The teleporter needs power.", "Cyber Gargoyle: I will find it." } } },
		{ "Q1", new string[][] { new string[] { "Stranger: Help me, and these wings are yours.", "Cyber Gargoyle: Deal." } } },
		{ "Q2", new string[][] { new string[] { "Stranger: Help me, and the walls will open.", "Cyber Gargoyle: Deal." } } }
	};

	/// <summary>
	/// Key into talks of the talk now playing; EndPart and SaveShowed read it after the coroutine
	/// ends, so Play must set it before starting one.
	/// </summary>
	string talk;
	/// <summary>
	/// Index of the part being played; EndPart treats any index below the talk's last as "more
	/// parts follow".
	/// </summary>
	int part;
	/// <summary>
	/// Generation counter: each Play takes ++run and CancelConvNow bumps it, so a coroutine whose
	/// thisRun no longer matches stops. For example, Play starts run 3, a cancel makes run 4, and
	/// coroutine 3 breaks after its current wait.
	/// </summary>
	int run;
	/// <summary>
	/// Shared by ShowObjectsTxt and ShowObjectsTxt2, so both flip the same shown/hidden state.
	/// </summary>
	bool objectsShown;

	public void StartConversationNow()
	{
		Play(Talk(), 0);
	}

	public void StartConversationNPCNow()
	{
		Play(Talk(), 0);
	}

	public void StartConversationQuestNow()
	{
		// The quest talk depends on the level alone: Cave gives Q1, any other level Q2.
		Play(GameManager.Instance.currentLevel == "Cave" ? "Q1" : "Q2", 0);
	}

	public void ContinueConversationNow()
	{
		// Resumes at part 1, or at part 2 on SkyShipBoss once flybotCDefeated is set, which is the
		// last of ScM3's three parts.
		Play(Talk(), (GameManager.Instance.currentLevel == "SkyShipBoss" && GameManager.Instance.flybotCDefeated) ? 2 : 1);
	}

	public void CancelConvNow()
	{
		// Bumping run first makes the playing coroutine stop at its next check instead of running
		// its own EndPart a second time.
		run++;
		EndPart();
	}

	public void ShowObjectsTxt()
	{
		objectsShown = !objectsShown;
		// Odd calls show GameManager's chest text and even calls clear it, on the same TextMesh
		// the talks write to.
		GetComponent<TextMesh>().text = objectsShown ? GameManager.Instance.chestText : string.Empty;
	}

	public void ShowObjectsTxt2()
	{
		ShowObjectsTxt();
	}

	string Talk()
	{
		switch (GameManager.Instance.currentLevel)
		{
			case "CastleBoss": return "N";
			case "LabBoss": return GameManager.Instance.bossPoliceDefeated ? "GaF1" : "P";
			case "Warehouse2Boss": return "ScM1";
			case "WaterBoss": return "ScM2";
			case "SkyShipBoss": return "ScM3";
			case "Prolog2": return "GaM1";
			case "CaveBoss": return "GaM2";
			case "SkyTowerBoss": return "GaM3";
			// In the Cave the player's x picks the talk: x 25 gives ScF2, x 12 gives ScF1.
			case "Cave": return GameManager.Instance.playerCurrentPosition.x > 20f ? "ScF2" : "ScF1";
			case "Warehouse3": return "ScF3";
			case "SkyShip": return "ScF4";
			default: return "GaF2"; // Forest
		}
	}

	void Play(string talkName, int partIndex)
	{
		talk = talkName;
		part = partIndex;
		// Head, background and cancel button are shown before the first line appears; EndPart
		// removes all three.
		GameManager.Instance.ShowHideHead();
		GameManager.Instance.BossConversationBG();
		GameManager.Instance.ShowCancel();
		// The pre-increment gives the new coroutine an id that no earlier one holds, so any older
		// coroutine still waiting sees a mismatch and stops.
		StartCoroutine(PlayNow(++run));
	}

	IEnumerator PlayNow(int thisRun)
	{
		// The speaker is the text before a line's first colon. With "Dr. Lane: ..." followed by
		// "Cyber Gargoyle: ...", ShowHideHead is called once, at the second line.
		string speaker = talks[talk][part][0].Split(':')[0];
		foreach (string line in talks[talk][part])
		{
			if (line.Split(':')[0] != speaker)
			{
				speaker = line.Split(':')[0];
				GameManager.Instance.ShowHideHead(); // a new speaker: his head shows, the one before hides
			}
			GetComponent<TextMesh>().text = line;
			yield return new WaitForSeconds(4f);
			// The check comes after the wait, so a cancel during the four seconds ends the
			// coroutine before it writes another line or calls EndPart.
			if (thisRun != run)
			{
				yield break; // cancelled
			}
		}
		EndPart();
	}

	void EndPart()
	{
		GetComponent<TextMesh>().text = string.Empty;
		GameManager.Instance.DeleteHead();
		GameManager.Instance.BossConversationBGHide();
		GameManager.Instance.DeleteCancel();

		// Only ScM1, and N while the ninja is undefeated, hand off and return here; a non-final
		// part of any other talk falls through without SaveShowed being called.
		if (part < talks[talk].Length - 1)
		{
			if (talk == "ScM1")
			{
				GameManager.Instance.ActionBetweenConversation(); // tank and scientist grow, then the scientist continues the talk
				return;
			}
			if (talk == "N" && !GameManager.Instance.bossNinjaDefeated)
			{
				GameManager.Instance.Intro(); // story picture 4, then CastleBoss again, where the ninja continues the talk
				return;
			}
		}
		else
		{
			SaveShowed();
		}

		// The quest flag is checked so that QuestSolved runs only while the quest is still open.
		if ((talk == "Q1" && !GameManager.Instance.questCaveSolved) || (talk == "Q2" && !GameManager.Instance.questCastleSolved))
		{
			GameManager.Instance.QuestSolved();
		}

		// Talk names containing "F" (GaF1, GaF2, ScF1 to ScF4) or starting with "Q" bring the
		// buttons and controls back; every other name resumes the boss fight.
		if (talk.Contains("F") || talk.StartsWith("Q")) // GaF*, ScF*: NPC talks; Q*: quest talks; the rest: boss talks
		{
			GameManager.Instance.ShowButtonsAfterConversation();
			GameManager.Instance.ReActivateControls();
		}
		else
		{
			GameManager.Instance.BossConversation();
		}

		if (talk == "ScF1" || talk == "ScF2" || talk == "ScF4")
		{
			GameManager.Instance.NPCLeaves(); // the scientist goes
		}
		else if (talk == "GaF2")
		{
			GameManager.Instance.Intro(); // story picture 2, then the Forest again
		}
	}

	void SaveShowed()
	{
		switch (talk)
		{
			case "GaM1": GameManager.Instance.alreadyShowedGaM1 = true; break;
			case "GaM2": GameManager.Instance.alreadyShowedGaM2 = true; break;
			case "GaM3": GameManager.Instance.alreadyShowedGaM3 = true; break;
			case "ScM1": GameManager.Instance.alreadyShowedScM1 = true; break;
			case "ScM2": GameManager.Instance.alreadyShowedScM2 = true; break;
			case "ScM3": GameManager.Instance.alreadyShowedScM3 = true; break;
			case "P": GameManager.Instance.alreadyShowedP = true; break;
			case "N": GameManager.Instance.alreadyShowedN = true; break;
			case "GaF1": GameManager.Instance.alreadyShowedGaF1 = true; break;
			// The chained assignment sets both flags to true, and the matching preference key is
			// stored as well.
			case "GaF2": GameManager.Instance.alreadyShowedGaF2 = GameManager.Instance.gargoyleFChatForest = true; PlayerPrefs.SetInt("GargoyleFChatForest", 1); break;
			case "ScF1": GameManager.Instance.alreadyShowedScF1 = GameManager.Instance.femaleChatCave = true; PlayerPrefs.SetInt("FemaleChatCave", 1); break;
			case "ScF2": GameManager.Instance.alreadyShowedScF2 = GameManager.Instance.femaleChatCave2 = true; PlayerPrefs.SetInt("FemaleChatCave2", 1); break;
			case "ScF3": GameManager.Instance.alreadyShowedScF3 = true; break;
			case "ScF4": GameManager.Instance.alreadyShowedScF4 = GameManager.Instance.femaleUsedTeleport = true; PlayerPrefs.SetInt("FemaleUsedTeleport", 1); break;
			case "Q1": GameManager.Instance.alreadyShowedQ1 = true; break;
			case "Q2": GameManager.Instance.alreadyShowedQ2 = true; break;
		}
		// Each finished talk is also stored under its own key; ScM1, for example, gives
		// "AlreadyShowedScM1".
		PlayerPrefs.SetInt("AlreadyShowed" + talk, 1);
	}
}
