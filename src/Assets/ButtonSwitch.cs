/*
 * Switches buttons that share a parent between shown and hidden by name: a shown button sits at
 * the parent's z and a hidden one 20 units behind it. Start hides Button_Up outside SkyTower, and
 * hides Button_Down, Button_Range and Button_Fly on SkyTower. ShowButtonDown and ShowButtonUp then
 * swap which of Button_Up and Button_Down is at the parent's z.
 */
using UnityEngine;

public class ButtonSwitch : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// In the editor the button drops to y = -20 instead, and both Show methods return without
		// moving it.
		if (Application.isEditor) {
			transform.position = new Vector3(transform.position.x, -20f, transform.position.z);
		}
		
		else if(GameManager.Instance.currentLevel != "SkyTower")
		{
			if(gameObject.name == "Button_Up")
			{
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.parent.position.z - 20f);
			}
		}
		else
		{
			if(gameObject.name == "Button_Down" || gameObject.name == "Button_Range" || gameObject.name == "Button_Fly")
			{
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.parent.position.z - 20f);
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	public void ShowButtonDown()
	{
		if (Application.isEditor) {
			return;
		}
	
		if(gameObject.name == "Button_Up")
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.parent.position.z - 20f);
		}
		else if(gameObject.name == "Button_Down")
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.parent.position.z);
		}
	}
	
	public void ShowButtonUp()
	{
		if (Application.isEditor) {
			return;
		}
		
		if(gameObject.name == "Button_Down")
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.parent.position.z - 20f);
		}
		else if(gameObject.name == "Button_Up")
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.parent.position.z);
		}
	}
}
