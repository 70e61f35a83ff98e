/*
 * A clickable level tile: SetupSprite sets its picture and index and enables input, after which
 * Update polls touches on iPhone or the left mouse button elsewhere. A press that raycasts onto
 * this object's collider tagged Select plays the select sound and raises Touched with this object
 * and its index.
 */
using UnityEngine;

public class LevelSelectControl : MonoBehaviour {

	public delegate void EventHandler(GameObject e, int id);
	public event EventHandler Touched;
	
	public tk2dSprite	levelPic;
	public AudioClip	selectSnd;
	private bool 		makeClickable = false;
	
	private int 		IDX;
	
	void Update() 
	{
		// All input is ignored until SetupSprite has run.
		if (!makeClickable) return;
		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; ++i) 
				{
					if (Input.GetTouch(i).phase == TouchPhase.Began)
					{
						// Each touch that begins on the tile raises Touched, so two touches
						// beginning in the same frame fire it twice.
						if (HitTestCollider(Input.GetTouch(i).position))
						{
							OnTouched();
						}
					}
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				if (HitTestCollider(new Vector2(Input.mousePosition.x,Input.mousePosition.y)))
				{
					OnTouched();
				}
			}
		}
		
	}
	
	private bool HitTestCollider(Vector2 pos)
	{
		bool isHit = false;
       	RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(pos.x, pos.y, 0));
        // Only this object's own collider is tested, up to 100 units along the main camera's ray.
        if (GetComponent<Collider>().Raycast(ray, out hit, 100.0F))
		{
			if (hit.transform.tag == "Select") isHit = true;
		}
		return isHit;
	}
	
	private void OnTouched()
	{
		PlayAudio(selectSnd);
		if (Touched != null)
		{
			Touched(gameObject, IDX);
		}
	}
	
	public void SetupSprite(string lvlPic, int idx)
	{
		levelPic.spriteId = levelPic.GetSpriteIdByName(lvlPic);
		makeClickable = true;
		IDX = idx;
	}
	
	private void PlayAudio(AudioClip clip)
	{
		if (GetComponent<AudioSource>() && clip)
		{
			GetComponent<AudioSource>().clip = clip;
			GetComponent<AudioSource>().Play();
		}
	}
	
}
