/*
 * Drives the in-game HUD. ShowInGameUI activates the UI tree and, the first time after a hide,
 * runs SetupInGameUI, which shows the text and registers OnPaused with PauseMenu's static pause
 * event. HideInGameUI undoes both and disables pausing. UIShowing guards the setup, so OnPaused is
 * registered once per show/hide cycle.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour
{
	public GameObject UI;
	public TextMesh gameTxt;
	public PauseMenu pauseMenu;
	public UIToolkit inGameToolkit;
	
	private bool uiShowing = false;
	public bool UIShowing {
		get {
			return uiShowing;	
		}
		set {
			uiShowing = value;	
		}
	}
	
    public void SetupInGameUI()
    {
		if(gameTxt != null) {
			gameTxt.gameObject.SetActiveRecursively(true);
			SetGameText(gameTxt.text);
		}
		PauseMenu.RegisterOnPauseEvent(OnPaused);
		UIShowing = true;
	}
	
	public void HandlePauseButtonOnTouchUpInside()
	{
		Debug.Log("HPBOTI");
		pauseMenu.Pause(inGameToolkit);
	}
	
	public void OnPaused(bool paused)
	{
		Debug.Log("OP");
		pauseMenu.gameObject.SetActiveRecursively(paused);
	}
	
	public void HideInGameUI()
	{
		UI.SetActiveRecursively(false);
		PauseMenu.UnregisterOnPauseEvent(OnPaused);
		UIShowing = false;
		PauseMenu.canPause = false;
	}	
	
    public void ShowInGameUI()
    {
		UI.SetActiveRecursively(true);
		if(!UIShowing) {			
			SetupInGameUI();
		}
		PauseMenu.canPause = true;
    }

    public void Update()
    {
    }
	
	/// <summary>
	/// &amp;&amp; binds before ||, so the Sewer test reads (no keySewer and in Sewer and x &gt;
	/// 13). For example, in Cave at (45, 10) the text turns yellow; at (45, 15) it is black unless
	/// totalPlatinPlate is exactly 250. While credits show, the text object is hidden instead.
	/// </summary>
	public void SetGameText(string txt)
	{
		if (!GameManager.Instance.showNowCredits)
		{
			if (GameManager.Instance.keySewer == false && GameManager.Instance.currentLevel == "Sewer" && GameManager.Instance.playerCurrentPosition.x > 13f 
					|| (GameManager.Instance.currentLevel == "Cave" && GameManager.Instance.playerCurrentPosition.x > 40.0f && GameManager.Instance.playerCurrentPosition.y < 12f) 
						|| (GameManager.Instance.currentLevel == "SkyShip" && GameManager.Instance.eGenerator == false && GameManager.Instance.playerCurrentPosition.x > 49.4f && GameManager.Instance.playerCurrentPosition.x < 49.8f)) {
				gameTxt.color = Color.yellow;
			} else if (GameManager.Instance.totalPlatinPlate == 250) {
				gameTxt.color = Color.yellow;
			} else {
				gameTxt.color = Color.black;
			}
			gameTxt.text = txt;
		}
		else
			gameTxt.gameObject.SetActiveRecursively(false);
	}
	
	private void Reset() {
        UI.SetActiveRecursively(false);
	}
}
