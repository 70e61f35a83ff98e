/*
 * Loads the scene named by GameManager's current level and shows a loading image around the load.
 * NextLevel hides the in-game UI and shows the image. LevelLoaded turns the UI back on and hides
 * the image, so it is meant to follow NextLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelInfo
{
	public string name;
	public AudioClip backgroundMusic;
	public bool keepPlayingCurrentMusic;
}

public class LevelManager : MonoBehaviour
{
	private static LevelManager instance;
	public LevelInfo[] levels;
	public static LevelManager Instance { 
		get {
			return instance;
		}
	}
	
	private string currentLevel = string.Empty;
	private int startLevel;
	public GameObject loadingImage;
	private bool isShown = true;

	void Awake()
	{		
		// Only the first LevelManager to wake becomes Instance; later ones stay alive but are not
		// reachable through it.
		if (instance == null)
		{
			instance = this;
		}
	}
	
	public void NextLevel()
	{
		GameManager.DisplayInGameUi = false;
		
		currentLevel = GameManager.Instance.currentLevel;
		
		string LevelName = currentLevel;
				
		Application.LoadLevel(LevelName);
		
		// isShown is never changed from true, so this activates the image and all its children.
		if (loadingImage != null){loadingImage.SetActiveRecursively(isShown);}		
		
	}
	
	public void LevelLoaded(string lvlname)
	{			
		GameManager.DisplayInGameUi = true;
		
		if (loadingImage != null){loadingImage.SetActiveRecursively(!isShown);}

		GameManager.Instance.UiDeactivated = false;
	}
}
