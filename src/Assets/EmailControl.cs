/*
 * Shows one of three email pages by moving named objects between their starting x and x = -10.
 * Every instance reads the shared GameManager.currentPage. When GameManager.pageSwitched is
 * raised, each instance redraws once and re-arms itself 0.2 s later, and the Part1 instance clears
 * pageSwitched.
 */
using UnityEngine;
using System.Collections;

public class EmailControl : MonoBehaviour 
{
	public TextMesh displayText;
	public TextMesh displayText2;
	public TextMesh displayText3;
	
	public TextMesh pageText;
	
	float startingPosX;
	
	/// <summary>
	/// False during a redraw's 0.2 s wait, so a pageSwitched flag that is still raised does not
	/// trigger a redraw every frame.
	/// </summary>
	bool pageDo = true;
	
	void Awake()
	{
		// Recorded in Awake as the visible x before any page logic moves the object.
		startingPosX = gameObject.transform.position.x;
	}
	
	void Start () 
	{
		ShowNextPreviousPage();
	}
	
	void Update () 
	{
		if(GameManager.Instance.pageSwitched && pageDo)
		{
			pageDo = false;
			ShowNextPreviousPage();
		}
	}


	void ShowNextPreviousPage()
	{
		if(gameObject.name == "Page")
		{
			pageText.text = GameManager.Instance.currentPage.ToString() + "/3";
		}
		
		// Buttons first return to their start x; page 1 then hides PreviousButton, and page 3
		// hides NextButton.
		if(gameObject.name == "PreviousButton" || gameObject.name == "NextButton" || gameObject.name == "LogOutButton")
		{
			transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
		}
		
		if(GameManager.Instance.currentPage == 1)
		{
			//display Email text 1
			//hide the rest
			if(gameObject.name == "Part1")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name == "Part2" || gameObject.name == "Part3" || gameObject.name == "PreviousButton")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if(GameManager.Instance.currentPage == 2)
		{
			//display Email text 2
			//hide others
			if(gameObject.name == "Part2")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name == "Part1" || gameObject.name == "Part3")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}
		else if(GameManager.Instance.currentPage == 3)
		{
			//display Email text 3
			//hide others
			if(gameObject.name == "Part3")
			{
				transform.position = new Vector3(startingPosX, transform.position.y, transform.position.z);
			}
			else if(gameObject.name == "Part1" || gameObject.name == "Part2" || gameObject.name == "NextButton")
			{
				transform.position = new Vector3(-10, transform.position.y, transform.position.z);
			}
		}

		StartCoroutine(ReSet());
	}
	
	IEnumerator ReSet()
	{
		yield return new WaitForSeconds(0.2f);
		
		// Only Part1 clears the shared flag, so pageSwitched resets only if a Part1 instance is
		// present.
		if(gameObject.name == "Part1")
		{
			GameManager.Instance.pageSwitched = false;
		}

		pageDo = true;
	}
}
