using System;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	private MenuControl[] menuScreens;
	
	private string currentShownMenu;

	private void Start()
	{
		
		// find all of the menu objects
		menuScreens = FindObjectsOfType(typeof(MenuControl)) as MenuControl[];
		
		foreach (var screen in this.menuScreens)
		{
			
			// Whichever screen sits at its openPosition becomes the current page. With several,
			// the last one found wins; with none, currentShownMenu stays null.
			if (screen.gameObject.transform.position == screen.openPosition)
			{
				this.SetCurrentPage(screen.uiSetName);
			}

			screen.Setup(gameObject);
		}
	}

	public void SetCurrentPage(string menuname)
	{
		
		currentShownMenu = menuname;
		
	}
	
	/// <summary>
	/// Closes the currently shown page and opens the page with the given name.
	/// </summary>
	/// <param name="menuname">
	/// A <see cref="System.String"/>
	/// </param>
	public void ShowPage(string menuname)
	{
		foreach (var screen in this.menuScreens)
		{		
			// The current page is closed only when a screen with this name exists, so an unknown
			// name leaves it open.
			if (screen.uiSetName == menuname)
			{
				this.ClosePage(currentShownMenu);
				screen.Open();				
			}
		}
	}

	public void ClosePage(string menuname)
	{
		foreach (var screen in this.menuScreens)
		{
			
			if (screen.uiSetName == menuname)
			{

				screen.Close();
				
			}
		}
	}	
}
