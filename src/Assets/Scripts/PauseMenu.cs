/*
 * Shows an in-game pause overlay over the camera and switches the game between Paused and Playing.
 * Pause records the toolkit, hides its touchables, pauses channel one and notifies subscribers
 * through the static OnPause event. UnpauseNow reverses each of these, and relies on Pause having
 * set the toolkit field first. Yes leaves the level after a 0.5 s fade; No and background touches
 * resume play.
 */
using UnityEngine;
using System.Collections;
using System;

public class PauseMenu : MonoBehaviour 
{
  	float startingPositionX;
    float startingPositionY;
	
    /// <summary>
    /// Always true here, so SetActiveRecursively(isShown) activates the overlay and !isShown
    /// deactivates it.
    /// </summary>
    bool isShown = true;
	
	float prevTimeScale = 1f;
	
	/// <summary>
	/// Static, so it is shared by every PauseMenu and readable without a reference; it is set
	/// before DoPause raises OnPause.
	/// </summary>
	public static bool paused = false;

	public static bool canPause = false;

	private UIToolkit toolkit;

    private Transform mainCamTransform;

	public AudioClip pauseSound;

	public void Awake()
	{
		startingPositionX = transform.position.x;
		startingPositionY = transform.position.y;
		
		// The overlay starts inactive until Pause is called.
		gameObject.SetActiveRecursively(!isShown); 
	}
	 
	public void Start()
	{
	}

    private static Action<bool> OnPause;
    public static void RegisterOnPauseEvent(Action<bool> pause)
    {
        OnPause += pause;
    }

    public static void UnregisterOnPauseEvent(Action<bool> pause)
    {
        OnPause -= pause;
    }

    private static void DoPause()
    {
        if (OnPause != null)
        {
            OnPause(paused);
        }
    }

  	public void Pause(UIToolkit activeToolkit)
  	{
        Debug.Log("PauseMenu.Pause");
	    // canPause is false until other code sets it, so Pause does nothing by default.
	    if (!canPause) 
		{
			return;
		}

        mainCamTransform = Camera.main.transform;

        // Moves to the camera's x and y but keeps its own z.
        transform.position = new Vector3(mainCamTransform.position.x, mainCamTransform.position.y, transform.position.z);
        gameObject.SetActiveRecursively(isShown);
      
        GameManager.Instance.gameMode = GameManager.GameMode.Paused;
		toolkit = activeToolkit; 
        foreach (ITouchable touchable in toolkit.touchableSprites)
        {
            touchable.hidden = true;
        }

		
	  	GameManager.Instance.ShowPauseText();
	  	
	  	MusicManager.Instance.channelOne.Pause();
		MusicManager.Instance.StartFX (pauseSound);

		paused = true;

		DoPause();
  }

   public void Unpause(UIButton button)
   {
		 UnpauseNow();
   }

	public void UnpauseNow()
	{
		gameObject.SetActiveRecursively(!isShown);
		
		GameManager.Instance.gameMode = GameManager.GameMode.Playing;	
			 
        // The toolkit field is only assigned in Pause, so calling this before any Pause reaches a
        // null toolkit.
        foreach (ITouchable touchable in toolkit.touchableSprites)
        {
            touchable.hidden = false;
        }

	  MusicManager.Instance.channelOne.Play();

		paused = false;
		DoPause();
	}
	
	public IEnumerator Quit(UIButton button)
	{
		// The 0.5 s wait matches the fade-out length that Yes starts through StopLevelMusic.
		yield return new WaitForSeconds(0.5f);
		
		MusicManager.Instance.PlayMenuMusic();
	
		Unpause(null);
		
		// With the sewer key the player returns to the map; otherwise the level is set to Menu and
		// the score is handled by HighScoreQuit.
		if (GameManager.Instance.keySewer) 
		{
			GameManager.Instance.Map();
		}
	    else
		{
			GameManager.Instance.currentLevel = "Menu";
			GameManager.Instance.HighScoreQuit();
		}
	}
	
	public void Yes()
	{
    	// When map exit is not allowed, only a failure sound plays and the game stays paused.
    	if (!GameManager.Instance.allowMapExitTrigger) 
		{
			GameManager.Instance.PlayPauseButtonFailedSound();
		}
    	else 
		{
			MusicManager.Instance.StopLevelMusic();
			GameManager.Instance.PlayPauseButtonSound();
			StartCoroutine(Quit(null));
		} 
	}
	
	public void No()
	{
      GameManager.Instance.PlayPauseButtonSound();
      Unpause(null);
	}
   
   // If you touch the background
   public void CancelPause()
   {
     Unpause(null);
   }
}
