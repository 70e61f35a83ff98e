/*
 * Places the animated electric-field sprite found in a child beside the player and plays its walk
 * animation, or parks it at x = -5 with the idle animation. CreateElecField reads
 * GameManager.movingLeft and playerCurrentPosition to choose the facing rotation and a 0.08 offset
 * in front of the player. DestroyElecField puts the sprite back in its parked position.
 */
using UnityEngine;

public class ElecDefenseControl : MonoBehaviour 
{
	public Transform theActualElecDefense;
	private tk2dSpriteAnimator elecDefenseSprite;
	
	//Player FACING direction Variables
	public Vector3 leftFlip = new Vector3(0f, 180f, 0f);
	public Vector3 rightFlip = new Vector3(0f, 0f, 0f);
	
	public string idleEDefAnim = "idleEDefAnim";
	public string walkEDefAnim = "walkEDefAnim";
	
	// Use this for initialization
	void Awake () 
	{
		// Replaces any Inspector value of theActualElecDefense with the child animator's
		// transform, so every other method needs that child to exist.
		elecDefenseSprite = GetComponentInChildren<tk2dSpriteAnimator>();
		theActualElecDefense = elecDefenseSprite.gameObject.transform;
		
		theActualElecDefense.position = new Vector3(theActualElecDefense.position.x, theActualElecDefense.position.y, theActualElecDefense.position.z);
	}
	
	// Use this for initialization
	void Start () 
	{
		elecDefenseSprite.Play(idleEDefAnim);
		elecDefenseSprite.AnimationCompleted = null;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void CreateElecField()
	{
		if(GameManager.Instance.movingLeft)
		{
			theActualElecDefense.eulerAngles = leftFlip;
			// Example: a player at x 3 facing left puts the field at 2.92, rotated 180 degrees
			// about y.
			theActualElecDefense.position = new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.08f, GameManager.Instance.playerCurrentPosition.y, -0.001f);
		}
		else
		{
			theActualElecDefense.eulerAngles = rightFlip;
			theActualElecDefense.position = new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.08f, GameManager.Instance.playerCurrentPosition.y, -0.001f);
		}
		
		elecDefenseSprite.Play(walkEDefAnim);
		elecDefenseSprite.AnimationCompleted = null;
	}

	
	public void DestroyElecField()
	{
		theActualElecDefense.position = new Vector3(-5f, 0f, -0.001f);

		elecDefenseSprite.Play(idleEDefAnim);
		elecDefenseSprite.AnimationCompleted = null;
	}
	
}
