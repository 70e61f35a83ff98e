/*
 * A ledge trigger that, when the player touches it, records an x position in
 * GameManager.saveWaterFlowerX. The value comes from the parent's x, the movement direction and
 * the level, and the trigger marks movedOverEdge while the player is grounded. It removes itself
 * on CastleBoss and when a Box on layer 13 enters.
 */
using UnityEngine;

public class EdgeFallControl : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		if(GameManager.Instance.currentLevel == "CastleBoss")
		{
			Destroy(gameObject);
		}
	}
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter(Collider triggered)
	{
		if(triggered.gameObject.tag == "Player")
		{
			if(GameManager.Instance.currentLevel == "SkyShip")
			{
				// On SkyShip, triggers with x above 39.6 and y between 16.5 and 19.5 return before
				// anything is recorded.
				if(transform.position.x > 39.6f)
				{
					if(transform.position.y > 16.5f)
					{
						if(transform.position.y < 19.5f)
						{
							return;
						}
					}
				}
			}
		
			// Only contacts made while movedOverEdge is false record a position; the S levels
			// count only when the parent is below y 19.8.
			if(!GameManager.Instance.movedOverEdge)
			{
				if(GameManager.Instance.currentLevel == "Sewer" || GameManager.Instance.currentLevel == "Castle" || 
					GameManager.Instance.currentLevel == "JovialinaU" || GameManager.Instance.currentLevel == "StreamantinU" || GameManager.Instance.currentLevel == "PitchonumU" || GameManager.Instance.currentLevel == "CongenitarU" || GameManager.Instance.currentLevel == "LoonatosU" ||
					((GameManager.Instance.currentLevel == "JovialinaS" || GameManager.Instance.currentLevel == "StreamantinS" || GameManager.Instance.currentLevel == "PitchonumS" 
					|| GameManager.Instance.currentLevel == "CongenitarS" || GameManager.Instance.currentLevel == "LoonatosS") && transform.parent.position.y < 19.8f))
				{
					// Parents tagged Platform record nothing.
					if(transform.parent.gameObject.tag != "Platform")
					{
						// Records only if the player is past the parent's x minus 0.1 while moving
						// right. For example, a parent at 10 and a player at 9.95 qualify because
						// 9.9 < 9.95.
						if(GameManager.Instance.movingRight && transform.parent.position.x - 0.1f < GameManager.Instance.playerCurrentPosition.x)
						{
							if(GameManager.Instance.currentLevel == "Sewer" || GameManager.Instance.currentLevel == "Castle" || 
					GameManager.Instance.currentLevel == "JovialinaU" || GameManager.Instance.currentLevel == "StreamantinU" || GameManager.Instance.currentLevel == "PitchonumU" || GameManager.Instance.currentLevel == "CongenitarU" || GameManager.Instance.currentLevel == "LoonatosU")
							{
								// On these levels the parent's x is stored unchanged; on
								// LoonatosU, parents beyond x 50 also set saveWaterHigherY.
								GameManager.Instance.saveWaterFlowerX = transform.parent.position.x;
								
								if(GameManager.Instance.currentLevel == "LoonatosU")
								{
									if(transform.parent.position.x > 50f)
									{
										GameManager.Instance.saveWaterHigherY = true;
									}
								}
							}
							else
							{
								// On other levels the x is offset 0.35 against the movement, or
								// 0.35 with it when gotHitShort is set. A parent at 10 while
								// moving right gives 9.65 or 10.35.
								if(!GameManager.Instance.gotHitShort)
								{
									GameManager.Instance.saveWaterFlowerX = transform.parent.position.x - 0.35f;
								}
								else
								{
									GameManager.Instance.saveWaterFlowerX = transform.parent.position.x + 0.35f;
								}
							}
						}
						else if(GameManager.Instance.movingLeft && transform.parent.position.x + 0.1f > GameManager.Instance.playerCurrentPosition.x)
						{
							// This mirrors the right-moving case: the player must be left of the
							// parent's x plus 0.1, and the offsets flip sign.
							if(GameManager.Instance.currentLevel == "Sewer" || GameManager.Instance.currentLevel == "Castle" || 
					GameManager.Instance.currentLevel == "JovialinaU" || GameManager.Instance.currentLevel == "StreamantinU" || GameManager.Instance.currentLevel == "PitchonumU" || GameManager.Instance.currentLevel == "CongenitarU" || GameManager.Instance.currentLevel == "LoonatosU")
							{
								GameManager.Instance.saveWaterFlowerX = transform.parent.position.x;
								
								if(GameManager.Instance.currentLevel == "LoonatosU")
								{
									if(transform.parent.position.x > 50f)
									{
										GameManager.Instance.saveWaterHigherY = true;
									}
								}
							}
							else
							{
								if(!GameManager.Instance.gotHitShort)
								{
									GameManager.Instance.saveWaterFlowerX = transform.parent.position.x + 0.35f;
								}
								else
								{
									GameManager.Instance.saveWaterFlowerX = transform.parent.position.x - 0.35f;
								}
							}
						}
					}
				}
			}
			// Set on any grounded player contact, even when nothing was recorded, so later
			// contacts skip the recording block while it stays true.
			if(GameManager.Instance.grounded)
			{
				GameManager.Instance.movedOverEdge = true;
			}
		}
		else if(triggered.gameObject.tag == "Box" && triggered.gameObject.layer == 13)
		{
			Destroy(gameObject);
		}
	}
}
