/*
 * Shows one of several hint strings on a TextMesh and clears it 2.5 seconds later. Each public
 * method sets the text and starts DeleteText. A counter shared by all running coroutines lets only
 * the newest hint's timer clear the text, so an older timer cannot erase a newer hint early.
 */
using UnityEngine;
using System.Collections;

public class MapManager : MonoBehaviour
{
	public TextMesh displayText;
	
	string mapWarehouse2 = "Find the warehouse key to unlock the door.";
	string mapWarehouse3 = "You need the 5 e-cards to open the security door.";
	string mapSkyTower = "Find the titanium gloves to be able to climb the skyscraper.";
	string mapCloud = "You need to climb the skyscraper to be able to reach the sky (cloud).";
	string mapSkyShip = "You can reach the sky ship via the sky (cloud).";
	string mapCastle = "You can enter the castle through the portal on the sky ship.";
	string mapWater = "You need the artificial gills gadget to be able to survive below water.";
	
	/// <summary>
	/// DeleteText snapshots this counter to tell whether a newer hint has replaced its own.
	/// </summary>
	int textsShown;
	
	void Awake ()
	{
		// Starts blank so no hint shows until one of the methods is called.
		displayText.text = string.Empty;
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{	
	}
	
	public void Warehouse2Text()
	{
		displayText.text = mapWarehouse2;
		StartCoroutine(DeleteText());
	}
	
	public void Warehouse3Text()
	{
		displayText.text = mapWarehouse3;
		StartCoroutine(DeleteText());
	}
	
	public void SkyTowerText()
	{
		displayText.text = mapSkyTower;
		StartCoroutine(DeleteText());
	}
	
	public void WaterText()
	{
		displayText.text = mapWater;
		StartCoroutine(DeleteText());
	}
	
	public void CloudText()
	{
		displayText.text = mapCloud;
		StartCoroutine(DeleteText());
	}
	
	public void SkyShipText()
	{
		displayText.text = mapSkyShip;
		StartCoroutine(DeleteText());
	}
	
	public void CastleText()
	{
		displayText.text = mapCastle;
		StartCoroutine(DeleteText());
	}
	
	IEnumerator DeleteText()
	{
		// For example, two hints one second apart take snapshots 1 and 2. At 2.5 s the first timer
		// sees 1 != 2 and leaves the second hint, which its own timer clears at 3.5 s.
		int text = ++textsShown;
		yield return new WaitForSeconds(2.5f);
		if (text == textsShown)
			displayText.text = string.Empty;
	}
}
