/*
 * Each instance shows and hides a sprite by shifting it 20 units along z instead of deactivating
 * it. Show methods add 20 and Hide methods subtract 20, so calls must alternate or the offsets
 * pile up. Which sprite moves, and whether it moves, depends on the GameObject's name. For
 * inventory icons the name is matched to a GameManager ownership flag, so only owned items come
 * forward. ShowPadButton also writes GameManager's useButton flag.
 */
using UnityEngine;

public class InfoMenu : MonoBehaviour {
	public tk2dSprite tabletBG;
	public tk2dSprite closeButton;
	
	void Awake(){
		
	
	}
	// Use this for initialization
	void Start () 
	{
		// Start picks its action by GameObject name. PadBG hides the tablet sprite it references,
		// ButtonX hides the close button, and any other object moves itself -20 on z.
		if (this.gameObject.name == "PadBG")
		{
			this.HidePadBG();
		}
		else if (this.gameObject.name == "ButtonX")
		{
			this.HidePadButton();
		}
		else
		{

			this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);

		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		
	}
	
	/// <summary>
	/// There is no position check here or in the other pad methods, so two Hide calls in a row
	/// leave the sprite 40 units off.
	/// </summary>
	public void ShowPadBG()
	{
		this.tabletBG.transform.position = new Vector3(this.tabletBG.transform.position.x,this.tabletBG.transform.position.y,this.tabletBG.transform.position.z+20f);
	}
	
	public void HidePadBG()
	{
		this.tabletBG.transform.position = new Vector3(this.tabletBG.transform.position.x,this.tabletBG.transform.position.y,this.tabletBG.transform.position.z-20f);
	}
	
	public void ShowPadButton()
	{
		// Only this method sets the shared useButton flag; HidePadButton leaves it true.
		GameManager.Instance.useButton = true;
		this.closeButton.transform.position = new Vector3(this.closeButton.transform.position.x,this.closeButton.transform.position.y,this.closeButton.transform.position.z+20f);
	}
	
	public void HidePadButton()
	{
		this.closeButton.transform.position = new Vector3(this.closeButton.transform.position.x,this.closeButton.transform.position.y,this.closeButton.transform.position.z-20f);
	}
	
	public void HideCurrentItems()
	{
		// The -5 threshold keeps hides from stacking. An icon resting at z 0 moves to -20, and
		// later calls leave it there.
		if (this.transform.position.z > -5f)
		{
			this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);
		}
	}
	
	public void ShowCurrentItems()
	{
		// This step has no z check, unlike HideCurrentItems, so a second call moves owned icons a
		// further 20 units.
		this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z+20f);

		// An icon whose flag is unset moves -20 right after its +20, so it ends where it started.
		// IconInf is the one count check: with 3 wings it stays back, with 4 or more it shows.
		// Names not listed keep the +20.
		if (this.gameObject.name == "IconBoots"){	if (!GameManager.Instance.boots){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconEarth"){	if (!GameManager.Instance.earthFlame){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconGenerator"){	if (!GameManager.Instance.eGenerator){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconEDefense"){	if (!GameManager.Instance.elecDefense){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconBDefense"){	if (!GameManager.Instance.backDefense){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconGills"){	if (!GameManager.Instance.artificialGills){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconInf"){	if (GameManager.Instance.numberWings < 4){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconChip"){	if (!GameManager.Instance.chip){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconGlove"){	if (!GameManager.Instance.gloves){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconHack"){	if (!GameManager.Instance.hackDevice){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconIce"){	if (!GameManager.Instance.iceFlame){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconMap"){	if (!GameManager.Instance.handMap){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconFist"){	if (!GameManager.Instance.fist){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconKeyS"){	if (!GameManager.Instance.keySewer){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconSpeed"){	if (!GameManager.Instance.speedWings){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconBody"){	if (!GameManager.Instance.titaniumBody){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
		else if (this.gameObject.name == "IconKeyW"){	if (!GameManager.Instance.keyWarehouse){this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z-20f);}}
	}
}
