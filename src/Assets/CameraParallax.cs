/*
 * Each LateUpdate moves this object to the main camera's position with x scaled by speed and y
 * clamped between lowerYpos and upperYpos. This makes a layer that scrolls more slowly than the
 * camera horizontally.
 */
using UnityEngine;

public class CameraParallax : MonoBehaviour {

	public float speed = 0.3f;

	public float upperYpos = 45f;
	public float lowerYpos = 1f;

	private Transform mainCamTransform;
	private Transform thisTran;
	Vector3 lastPos = Vector3.zero;

	
	
	void Start()
	{ 
		mainCamTransform = Camera.main.transform;
		thisTran = transform;
	}
	
	void LateUpdate()
	{
		if (!mainCamTransform) {return;}
		
		// Example: camera x 20 with speed 0.3 puts the layer at x 6.
		Vector3 pos = new Vector3(mainCamTransform.position.x * speed,
									  mainCamTransform.position.y,
									  mainCamTransform.position.z);
		if(pos.y > upperYpos)
		{
			pos.y = upperYpos;
		}
		if(pos.y < lowerYpos)
		{
			pos.y = lowerYpos;
		}				   
		
		thisTran.position = pos;
	}
	
	bool IsMainCameraMoving()
	{
		bool moving = false;

		Vector3 nowPos = mainCamTransform.position;
		if (nowPos != lastPos) { moving = true; }
		lastPos = nowPos;
				 
		return moving;
	}

	void Reset (GameObject e)
	{
		
	}
} // END SCRIPT -------------------------
