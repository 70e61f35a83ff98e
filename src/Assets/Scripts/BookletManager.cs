/*
 * Shows or hides the parts of a paged booklet by moving each part along x, and writes the page
 * number. Every booklet object carries this script and picks its behaviour from its own GameObject
 * name. It checks that name against GameManager.Instance.currentPage. A part is shown by putting
 * it back at the x it had in the scene, and hidden by moving it to x = -10. Start runs one
 * refresh. After that, Update runs a refresh whenever GameManager.Instance.pageSwitched is set,
 * and the ReSet coroutine clears pageDo again after 0.2 seconds. Only the object named "Contents"
 * clears the shared pageSwitched flag.
 */
using UnityEngine;
using System.Collections;

public class BookletManager : MonoBehaviour {

	public TextMesh displayText;
	public TextMesh displayText2;
	public TextMesh displayText3;
	public TextMesh displayText4;
	public TextMesh displayText5;
	public TextMesh displayText6;
	public TextMesh displayText7;
	public TextMesh displayText8;
	public TextMesh displayText9;
	public TextMesh displayText10;
	public TextMesh displayText11;
	public TextMesh displayText12;
	public TextMesh displayText13;
	public TextMesh displayText14;
	public TextMesh displayText15;
	public TextMesh displayText16;
	public TextMesh displayText17;
	public TextMesh displayText18;
	public TextMesh displayText19;
	public TextMesh displayText20;
	public TextMesh displayText21;
	public TextMesh displayText22;
	public TextMesh displayText23;
	public TextMesh displayText24;
	public TextMesh displayText25;
	/// <summary>
	/// Written only when this object is named "Page", so it must be assigned on that object. On any
	/// other object it is never read.
	/// </summary>
	public TextMesh pageText;

	/// <summary>
	/// The x this object had in the scene, read before any refresh has moved it. Every "show"
	/// branch goes back to this x, and every "hide" branch uses -10.
	/// </summary>
	private float startingPosX;
	/// <summary>
	/// Per-instance guard, so each object refreshes once per page switch even though pageSwitched
	/// stays true across many frames. ReSet sets it back to true.
	/// </summary>
	private bool pageDo = true;

	void Awake ()
	{
		// Awake runs before Start, and Start's first refresh may move the object to -10. So the
		// scene x must be captured here, or later "show" branches would restore -10.
		startingPosX = gameObject.transform.position.x;
	}

	void Start ()
	{
		// Lays out the booklet for whatever currentPage holds at load, before any page switch has
		// happened.
		ShowNextPreviousPage ();
	}

	void Update()
	{
		// pageSwitched is shared by every instance, while pageDo belongs to this instance. Each
		// object therefore reacts on the first frame it sees the flag and then ignores it until
		// its own ReSet finishes.
		if (GameManager.Instance.pageSwitched && pageDo) 
		{
			// Cleared before the refresh, so that frames after this one do not start a second
			// ReSet coroutine for the same switch.
			pageDo = false;
			ShowNextPreviousPage();
		}
	}

	/// <summary>
	/// The rules run in a set order. First come the rules for shared parts (page label, Ch2-Ch5,
	/// BackContents, buttons, pictures). Then comes the block for the current page, which shows
	/// that page's named object and hides every other object outside the shared list. Some per-page
	/// branches then override a shared rule set earlier in the same call: they hide PreviousButton
	/// on page 1, show PicGame on page 3, show PicMap on page 7 and hide NextButton on page 24.
	/// Only pages 1 to 24 have a branch. For any other page value, only the shared rules change
	/// anything.
	/// </summary>
	void ShowNextPreviousPage()
	{
		// The label is blank on page 1. From page 2 on it shows the number itself; for example,
		// currentPage 5 gives the text "5".
		if (gameObject.name == "Page")
		{
			if(GameManager.Instance.currentPage > 1)
			{
				pageText.text = GameManager.Instance.currentPage.ToString();
			}
			else
			{
				pageText.text = string.Empty;
			}
		}

		// Ch2-Ch5 are shown only on page 1, alongside Contents and ContentsR, and are hidden on
		// every later page.
		if (gameObject.name == "Ch2" || gameObject.name == "Ch3" || gameObject.name == "Ch4" || gameObject.name == "Ch5")
		{
			if (GameManager.Instance.currentPage > 1)
			{
				transform.position = new Vector3 (-10, transform.position.y, transform.position.z);
			}
			else
			{
				transform.position = new Vector3 (startingPosX, transform.position.y, transform.position.z);
			}
		}

		// BackContents is hidden on pages 1 and 2 and shown from page 3 on.
		if (gameObject.name == "BackContents")
		{
			if (GameManager.Instance.currentPage < 3)
			{
				transform.position = new Vector3 (-10, transform.position.y, transform.position.z);
			}
			else
			{
				transform.position = new Vector3 (startingPosX, transform.position.y, transform.position.z);
			}
		}

		// Both buttons are shown first on every refresh. Page 1 later hides PreviousButton and
		// page 24 hides NextButton, so each reappears as soon as the page moves away from its end.
		if (gameObject.name == "PreviousButton" || gameObject.name == "NextButton")
		{
			transform.position = new Vector3 (startingPosX, transform.position.y, transform.position.z);
		}

		// Both pictures are hidden by default. Only the page 3 branch brings PicGame back and only
		// the page 7 branch brings PicMap back, so these are the only pages where they appear.
		if (gameObject.name == "PicGame" || gameObject.name == "PicMap") {
			transform.position = new Vector3 (-10, transform.position.y, transform.position.z);
		}

		// The page 1 branch follows the same pattern as the others, except that it shows two
		// objects, Contents and ContentsR.
		if (GameManager.Instance.currentPage == 1)
		{
			if(gameObject.name == "Contents" || gameObject.name == "ContentsR")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame" && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				// This branch catches every content object that is not the one for this page and
				// not in the shared list above. Leaving a shared name out of that list would let
				// this line hide it right after its own rule had placed it.
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}

			// This runs after the shared button rule above has shown PreviousButton, so on page 1
			// it ends up hidden.
			if(gameObject.name == "PreviousButton")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 2)
		{
			if(gameObject.name == "GenInfo")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 3)
		{
			// Page 3 shows a different object depending on where the game runs. Inside the editor
			// it shows GetStartedPC; in any other build it shows GetStarted. Each variant hides
			// the other through the catch-all branch.
			if(Application.isEditor)
			{
				if(gameObject.name == "GetStartedPC")
				{
					transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
				}
				else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
				{
					transform.position = new Vector3(-10, transform.position.y, transform.position.z);
				}

				if(gameObject.name == "PicGame")
				{
					// In the editor PicGame sits 0.4 left of its scene x; for example, a scene x
					// of 2 gives 1.6. The shared rule above had hidden it, and this line overrides
					// that.
					transform.position = new Vector3(startingPosX-0.4f, transform.position.y, transform.position.z);
				}
			}
			else
			{
				if(gameObject.name == "GetStarted")
				{
					transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
				}
				else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
				{
					transform.position = new Vector3(-10, transform.position.y, transform.position.z);
				}
				
				if(gameObject.name == "PicGame")
				{
					// Outside the editor PicGame returns to its exact scene x, with no offset.
					transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
				}
			}
		}
		else if (GameManager.Instance.currentPage == 4)
		{
			if(gameObject.name == "GetStarted2")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 5)
		{
			if(gameObject.name == "GetStarted3")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 6)
		{
			if(gameObject.name == "GetStarted4")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 7)
		{
			if(gameObject.name == "GetStarted5")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}

			// Page 7 is the only page that shows PicMap. It overrides the shared rule that hid it
			// earlier in this call.
			if(gameObject.name == "PicMap")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 8)
		{
			if(gameObject.name == "GetStarted6")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 9)
		{
			if(gameObject.name == "GetStarted7")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 10)
		{
			if(gameObject.name == "GetStarted8")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 11)
		{
			if(gameObject.name == "Items")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 12)
		{
			if(gameObject.name == "Items2")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 13)
		{
			if(gameObject.name == "Items3")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 14)
		{
			if(gameObject.name == "Items4")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 15)
		{
			if(gameObject.name == "Items5")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 16)
		{
			if(gameObject.name == "Enemies")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 17)
		{
			if(gameObject.name == "Enemies2")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 18)
		{
			if(gameObject.name == "Enemies3")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 19)
		{
			if(gameObject.name == "Enemies4")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 20)
		{
			if(gameObject.name == "Enemies5")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 21)
		{
			if(gameObject.name == "Enemies6")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 22)
		{
			if(gameObject.name == "Enemies7")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 23)
		{
			if(gameObject.name == "Enemies8")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentPage == 24)
		{
			if(gameObject.name == "Enemies9")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name != "PreviousButton" && gameObject.name != "NextButton" && gameObject.name != "PicGame"  && gameObject.name != "PicMap" && gameObject.name != "Page" && gameObject.name != "Ch2" && gameObject.name != "Ch3" && gameObject.name != "Ch4" && gameObject.name != "Ch5" && gameObject.name != "BackContents")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}

			// Page 24 is the last page with a branch, and this hides NextButton there. If
			// currentPage goes past 24, no branch runs, and content objects keep the place the
			// previous refresh gave them.
			if(gameObject.name == "NextButton")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}

		// Every instance starts its own ReSet, but only the "Contents" instance clears the shared
		// flag in it.
		StartCoroutine(ReSet());
	}

	/// <summary>
	/// Waits 0.2 seconds, then ends one page switch. The delay keeps pageSwitched true long enough
	/// for every instance to reach its Update and see it before the flag is cleared.
	/// </summary>
	IEnumerator ReSet()
	{
		yield return new WaitForSeconds(0.2f);
		// Exactly one object clears the shared flag, so the booklet depends on an object named
		// "Contents" carrying this script. While pageSwitched stays true, each instance would
		// refresh again every time its pageDo is reset.
		if (gameObject.name == "Contents")
		{
			GameManager.Instance.pageSwitched = false;
		}
		// Set after the wait, so this instance reacts to the next page switch only once its 0.2
		// second window has passed.
		pageDo = true;
	}
}
