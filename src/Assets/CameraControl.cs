/*
 * Follows a target, by default the object tagged Player, with a damped orthographic camera whose x
 * is clamped to per-level bounds. Awake finds the target, can parent tagged backgrounds to the
 * camera, and records the starting orthographic size. Start picks the bounds from
 * GameManager.currentLevel and caches the camera. Each Update moves the camera toward the target
 * plus a vertical offset that depends on whether the player is grounded, then eases the
 * orthographic size toward expandedOrtho or the starting size. PlayerDirectionChange, ExpandPOV,
 * ContractPOV and Reset change the follow and zoom state between frames.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
	
	/// <summary>
	/// Smoothing time in seconds shared by the position and orthographic-size SmoothDamp calls;
	/// larger values make the camera lag more.
	/// </summary>
	public float dampTime = 0.3f;
	public float xOffset = 0.5f;
	public float xOffset2 = -0.61f;
	public bool cameraFollowInY = true;
	/// <summary>
	/// Added to the vertical error while GameManager reports the player grounded; yOffset2 is used
	/// in the air instead.
	/// </summary>
	public float yOffset = 0.52f;
	public float yOffset2 = 0.1f;
	public float yClamp = 1.5f;
	
	public float expandedOrtho = 2f;
	
	/// <summary>
	/// Start assigns these in each of its three level branches, replacing any Inspector values.
	/// </summary>
	public float minXpos;
	public float maxXpos;
	
	public float minYpos;
	public float maxYpos;
	
	private bool cameraExpandOrtho = false;
	/// <summary>
	/// Orthographic size recorded in Awake; the zoom eases back to it whenever cameraExpandOrtho is
	/// false.
	/// </summary>
	private float cameraStartOrtho;
	
	private Vector3 velocity = Vector3.zero;
	private float playerDirection = 1f;
	/// <summary>
	/// -100 means no direction change has been received yet; see PlayerDirectionChange.
	/// </summary>
	private float storedStartY = -100f;
	/// <summary>
	/// Starts true, so the camera follows vertically until the first PlayerDirectionChange copies
	/// cameraFollowInY.
	/// </summary>
	private bool followInY = true;
	
	public Transform target;
	private Transform camT;
	
	private Camera cam;
	
	/// <summary>
	/// SmoothDamp's running rate of change for the orthographic size; it must persist between
	/// frames, so it is a field.
	/// </summary>
	private float povVelocity; // don't change this value!
	
	public bool parentParallaxCamera = false;

	void Awake () 
	{
		
		if(!target)
		{
			// Backup plan if target hasn't been set.
			GameObject p = GameObject.FindGameObjectWithTag("Player");
			if(p)
				target = p.transform;
		}
		
		// This only needs to be used if you are using parallax camera scripts & foreground sprites.
		if(parentParallaxCamera)
		{
			GameObject[] backgroundsInScene = GameObject.FindGameObjectsWithTag("CameraBackground");
			if(backgroundsInScene.Length > 0)
			{
				foreach(GameObject bg in backgroundsInScene)
				{
					// Make sure to keep each sprite on the same scene position in layer-order.
					bg.transform.position = new Vector3(0, 0, bg.transform.position.z);
					// Parent camera backgrounds to camera so they stay in front as the camera moves.
					bg.transform.parent = transform;
				}
			}
		} // ------------------------------------------------
		
		cameraStartOrtho = this.GetComponent<Camera>().orthographicSize;
		
	}
	
	// Use this for initialization
	void Start () 
	{
		
		// LEVEL VALUES -----------------------	
		
		if(GameManager.Instance.currentLevel == "Prolog")
		{
			minXpos = 28.52f;
			maxXpos = 49.08f;
			
			minYpos = 10.85f;
			maxYpos = 22f;
			
			cam = GetComponent<Camera> ();
		}
		else if(GameManager.Instance.currentLevel == "Prolog2" || GameManager.Instance.currentLevel == "SkyTower" || GameManager.Instance.currentLevel == "Warehouse3" || GameManager.Instance.currentLevel == "Warehouse2Boss" || GameManager.Instance.currentLevel == "SkyTowerBoss" || GameManager.Instance.currentLevel == "SkyShipBoss" || GameManager.Instance.currentLevel == "LoonatosSR" || GameManager.Instance.currentLevel == "LabBoss" || GameManager.Instance.currentLevel == "WaterBoss" || GameManager.Instance.currentLevel == "CaveBoss" || GameManager.Instance.currentLevel == "CastleBoss")
		{
			// CaveBoss, Warehouse3 and LoonatosSR lock x at 24 and the other listed levels at
			// 24.2; an equal min and max stops horizontal scrolling.
			if(GameManager.Instance.currentLevel != "CaveBoss" && GameManager.Instance.currentLevel != "Warehouse3" && GameManager.Instance.currentLevel != "LoonatosSR")
			{
				minXpos = 24.2f;
				maxXpos = 24.2f;
			}
			else
			{
				minXpos = 24f;
				maxXpos = 24f;
			}
			
			if(GameManager.Instance.currentLevel != "SkyTower")
			{
				minYpos = 1f;
				maxYpos = 49f;
			}
			else
			{
				// SkyTower overrides the x lock to 25 and gets its own narrow y range.
				minXpos = 25f;
				maxXpos = 25f;
				
				minYpos = 20.45f;
				maxYpos = 21.4f;
			}
			
			cam = GetComponent<Camera> ();
		}
		else
		{
			// All other levels scroll horizontally between 1.72 and 49.08.
			minXpos = 1.72f;
			maxXpos = 49.08f;
			
			cam = GetComponent<Camera> ();
		}
		
		// A second pass sets y bounds by level; levels not named here keep their earlier or
		// Inspector values.
		if(GameManager.Instance.currentLevel == "Sewer")
		{
			minYpos = 12.05f;
			maxYpos = 22f;
		}
		else if(GameManager.Instance.currentLevel == "JovialinaS" || GameManager.Instance.currentLevel == "StreamantinS" || GameManager.Instance.currentLevel == "PitchonumS" || GameManager.Instance.currentLevel == "CongenitarS" || GameManager.Instance.currentLevel == "LoonatosS")
		{
			minYpos = 20.35f;
			maxYpos = 29.6f;
		}
		else if(GameManager.Instance.currentLevel == "JovialinaU" || GameManager.Instance.currentLevel == "StreamantinU" || GameManager.Instance.currentLevel == "PitchonumU" || GameManager.Instance.currentLevel == "CongenitarU" || GameManager.Instance.currentLevel == "LoonatosU")
		{
			minYpos = 10.05f;
			maxYpos = 20f;
		}
		else if(GameManager.Instance.currentLevel == "Warehouse1" || GameManager.Instance.currentLevel == "Warehouse2" || GameManager.Instance.currentLevel == "Lab" || GameManager.Instance.currentLevel == "Forest")
		{
			minYpos = 20.3f;
			maxYpos = 22f;
		}
		else if(GameManager.Instance.currentLevel == "Cave")
		{
			minYpos = 10.85f;
			maxYpos = 22.2f;
		}
		else if(GameManager.Instance.currentLevel == "Water")
		{
			minYpos = 10.85f;
			maxYpos = 22.2f;
		}
		else if(GameManager.Instance.currentLevel == "Sky")
		{
			minYpos = 24.1f;
			maxYpos = 19.4f;
		}
		else if(GameManager.Instance.currentLevel == "SkyShip")
		{
			minYpos = 33f;
			maxYpos = 8f;
		}
		else if(GameManager.Instance.currentLevel == "Castle")
		{
			minYpos = 14.3f;
			maxYpos = 40f;
		}

		camT = transform;
		cam = GetComponent<Camera>();
	}
	
	void Update ()
	{
		if(!target){return;}
		if(GameManager.Instance.dontFollow){return;}
		
		// This is a little more refined since camera is
		// not always directly over player.
		Vector3 point = cam.WorldToViewportPoint(target.position);
		// The world point at the viewport centre, at the target's depth, gives delta as the
		// target's offset from screen centre. For example, with the target at x 10 and the centre
		// at 9.5, delta.x is 0.5.
		Vector3 delta = target.position - cam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
		
		// After the first PlayerDirectionChange, a false cameraFollowInY zeroes the vertical error
		// so the camera holds its height.
		if (followInY)
		{
			if (GameManager.Instance.grounded) {
				delta.y += yOffset;
			} else {
				delta.y += yOffset2;
			}
		} else {
			delta.y = 0f;
		}
		
		Vector3 destination = camT.position + delta;
		// Example: camera x 48 plus delta.x 3 gives 51, which clamps to maxXpos 49.08 on a
		// scrolling level.
		if(destination.x < minXpos)
		{
			destination.x = minXpos;
		}
		if(destination.x > maxXpos)
		{			
			destination.x = maxXpos;
		}

		// SmoothDamp moves only part of the way each frame and keeps velocity between calls, so
		// the camera eases in over about dampTime.
		camT.position = Vector3.SmoothDamp(camT.position, destination, ref velocity, dampTime);

		// Smooth the orthographic viewport of the camera
		// like a pov shot zoom.
		float newOrtho;
		// Both branches share povVelocity, so switching the zoom target partway through an ease
		// continues smoothly.
		if (cameraExpandOrtho) {
			newOrtho = Mathf.SmoothDamp(cam.orthographicSize, expandedOrtho, ref povVelocity, dampTime);
			cam.orthographicSize = newOrtho;			
		}
		else {
			newOrtho = Mathf.SmoothDamp(cam.orthographicSize, cameraStartOrtho, ref povVelocity, dampTime);
			cam.orthographicSize = newOrtho;
		}
	}

	/// <summary>
	/// Stores the direction. On the first call only, it captures the camera y and switches
	/// followInY to the Inspector setting.
	/// </summary>
	void PlayerDirectionChange ( float dir )
	{
		playerDirection = dir;
		
		if (storedStartY == -100f) {
			storedStartY = camT.position.y;
			followInY = cameraFollowInY;
		}
	}

	//Three functions below are used to open and close the
	//camera pov for a quick shot
	
	void ExpandPOV ()
	{	
		cameraExpandOrtho = true;
	}
	
	void ContractPOV ()
	{
		cameraExpandOrtho = false;
	}
	
	/// <summary>
	/// Any reset returns the zoom to the starting size; the GameObject argument is ignored.
	/// </summary>
	void Reset (GameObject e)
	{
		ContractPOV();
	}
}
