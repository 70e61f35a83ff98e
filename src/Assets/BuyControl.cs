using UnityEngine;

/// <summary>
/// Slides a button in or out along x when GameManager.showButtonsNow changes, so each change of the
/// flag moves it once instead of every frame. Start sets hasBeenCalled outside Sewer and Map, so on
/// those other levels the first frame without showButtonsNow runs the hide branch. Where a hidden
/// button ends up depends on the level, the RateGame tag and several progress flags.
/// </summary>
public class BuyControl : MonoBehaviour {
	/// <summary>
	/// True after the show branch has run and until the hide branch runs; this makes Update act
	/// only when showButtonsNow changes.
	/// </summary>
	private bool hasBeenCalled = false;

	// Use this for initialization
	void Start () 
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		
		if(GameManager.Instance.currentLevel != "Sewer" && GameManager.Instance.currentLevel != "Map")
		{
			hasBeenCalled = true;
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if(GameManager.Instance.showButtonsNow)
		{
			if(!hasBeenCalled)
			{
				hasBeenCalled = true;
				
				if(GameManager.Instance.currentLevel != "Sewer")
				{
					transform.position = new Vector3(3.6f, transform.position.y, -3f);
				}
				else
				{
					transform.position = new Vector3(1.78f, transform.position.y, -3f);
				}
			}
		}
		else
		{
			if(!GameManager.Instance.showButtonsNow && hasBeenCalled)
			{
				hasBeenCalled = false;
				
				if(GameManager.Instance.currentLevel == "Sewer")
				{
					transform.position = new Vector3(-4.5f, transform.position.y, -3f);
				}
				else
				{
					if(gameObject.tag == "RateGame")
					{
						if(!GameManager.Instance.ratedYet && GameManager.Instance.alreadyAskedForRating)
						{
							transform.position = new Vector3(1.5f, transform.position.y, -0.01f);
						}
						else
						{
							transform.position = new Vector3(-4.5f, transform.position.y, -0.01f);
						}
					}
					else
					{
						// Any of the three progress conditions keeps the button at x = 0;
						// otherwise it goes to x = -4.5.
						if((GameManager.Instance.gamePlayed && !GameManager.Instance.showedCredits) || (GameManager.Instance.keySewer && !GameManager.gameUnlocked) || (!GameManager.Instance.keySewer && GameManager.Instance.bossGargoyle1Defeated))
						{
							transform.position = new Vector3(0f, transform.position.y, -0.01f);
						}
						else
						{
							transform.position = new Vector3(-4.5f, transform.position.y, -0.01f);
						}
					}
					
					
				}
			}
		}
	}	
}
