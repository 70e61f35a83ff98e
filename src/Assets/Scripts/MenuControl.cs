/*
 * Slides a menu page between two positions with iTween. Setup must supply the manager first,
 * because a finished open sends SetCurrentPage with this page's name to it.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour {

	public string 	uiSetName;
	public Vector3 	openPosition;
	public Vector3 	closePosition;
	
	public float 	openSpeedInSeconds = 1.0f;
	public float 	closeSpeedInSeconds = 1.0f;
	
	private GameObject manager;
	
	public void Open()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", openPosition, "time", openSpeedInSeconds, "easetype","linear","oncomplete","PageOpened"));
	}
	
	private void PageOpened()
	{
		// The report is skipped unless the page sits exactly at the open position.
		if (transform.position == openPosition)
		{
			manager.SendMessage("SetCurrentPage", uiSetName);	
		}
	}
	
	public void Close()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", closePosition, "time", closeSpeedInSeconds, "easetype","linear","oncomplete","PageClosed"));
	}
	
	private void PageClosed()
	{
		
	}
	
	public void Setup(GameObject go)
	{
		manager = go;
	}
}
