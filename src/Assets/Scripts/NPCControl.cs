/*
 * Decides from GameManager story flags in Awake whether this NPC exists in the current level, and
 * where it stands in Cave. The player entering its trigger starts one conversation and locks
 * controls. NPCLeavesNow removes it at once in SkyShip; otherwise it is removed once the player is
 * more than 10 units away horizontally, checked every 1.5 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NPCControl : MonoBehaviour {
	
	private bool convFinished;
	
	void Awake () {
		transform.position = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
		if (((GameManager.Instance.currentLevel == "Forest") && (GameManager.Instance.gargoyleFChatForest || !GameManager.Instance.night || !GameManager.Instance.bossPoliceDefeated)) || 
			((GameManager.Instance.currentLevel == "LabBoss") && GameManager.Instance.bossPoliceDefeated))
		{
			//destroy the gameobject
			Destroy(this.gameObject);
		}
		
		// In Cave the NPC stands at the first spot until femaleChatCave is set, then at the
		// second; the x of 25 below tells the two spots apart.
		if (GameManager.Instance.currentLevel == "Cave")
		{
			if (!GameManager.Instance.femaleChatCave)
			{
				transform.position = new Vector3(1.5f,19.94f,0.01f);
			}
			else 
				transform.position = new Vector3(46.5f,14.34f,0.01f);
		}
		
		if (((GameManager.Instance.currentLevel == "Cave") && GameManager.Instance.femaleChatCave && transform.position.x < 25f) ||
			((GameManager.Instance.currentLevel == "Cave") && GameManager.Instance.femaleChatCave2 && transform.position.x > 25f) ||
			((GameManager.Instance.currentLevel == "SkyShip") && GameManager.Instance.femaleUsedTeleport) ||
			((GameManager.Instance.currentLevel == "Warehouse3") && GameManager.Instance.gloves))
		{
			//destroy the gameobject
			Destroy(this.gameObject);
		}
	}
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider triggered/* this is the other guy*/)
	{
		if (convFinished) return;
		if (GameManager.Instance.currentLevel == "Warehouse3") 
			transform.eulerAngles = new Vector3(0,180f,0);
		// Only a collider on layer 10 tagged Player starts the talk, and convFinished then stops
		// it repeating.
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player")
		{
			convFinished = true;
			GameManager.Instance.HideButtonsForConversation();
			GameManager.Instance.DeActivateControls();
			GameManager.Instance.StartConversationNPC();
		}
	}
	
	public void NPCLeavesNow()
	{
		if (GameManager.Instance.currentLevel == "SkyShip")
		{
			Destroy(gameObject);
		}
		else StartCoroutine(NPCLeaves());
	}
	
	IEnumerator NPCLeaves()
	{
		yield return new WaitForSeconds(1.5f);
		// Rather than looping, the coroutine starts a new copy of itself for each retry.
		if (Mathf.Abs(GameManager.Instance.playerCurrentPosition.x - transform.position.x) > 10f) 
		{
			Destroy (gameObject);
		}
		else 
		{
			StartCoroutine(NPCLeaves());
		}
	}
}
