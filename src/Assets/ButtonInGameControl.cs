/*
 * Places an in-game button and hides or shows it by changing its z. In the editor it is moved to x
 * = -20 and the Move methods return early. On CastleBoss it starts 20 units further left unless
 * showedPic4 is already set.
 */
using UnityEngine;

public class ButtonInGameControl : MonoBehaviour {
	private float posZ = -0.31f;
	
	void Awake()
	{
		if (Application.isEditor) {
			transform.position = new Vector3(-20f, transform.position.y, transform.position.z);
		}
		else if(GameManager.Instance.currentLevel == "CastleBoss")
		{
			if(!GameManager.Instance.showedPic4)
			{
				transform.position = new Vector3(transform.position.x - 20f, transform.position.y, transform.position.z);
			}
		}
	}

	void Start()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, posZ);
	}

	void Update ()
	{

	}	
	
	public void MoveOutsideScreen()
	{
		if (Application.isEditor) {
			return;
		}
		
		// Hiding pushes z from -0.31 to -20.31, and MoveInsideScreen restores -0.31.
		transform.position = new Vector3(transform.position.x, transform.position.y, posZ - 20f);
	}
	
	public void MoveInsideScreen()
	{
		if (Application.isEditor) {
			return;
		}
	
		transform.position = new Vector3(transform.position.x, transform.position.y, posZ);
	}
}
