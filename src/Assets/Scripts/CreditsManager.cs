/*
 * Runs an end-of-game credits sequence from one component placed on several objects, each choosing
 * its role in Start by tag or name. The text object shows timed captions and starts and stops the
 * credits music. The objects named Credits and ScientistFemaleCredits wait on fixed timers and
 * then move. Every other object orbits a point that the scientist object writes into shared
 * GameManager fields each physics step. When the scientist's iTween move completes, EndCredits
 * fades to black, switches to menu music and calls HighScore.
 */
using UnityEngine;
using System.Collections;

public class CreditsManager : MonoBehaviour {

	/// <summary>
	/// Only used by objects tagged DisplayText.
	/// </summary>
	public TextMesh displayText;
	private float raptorDefenderPosX;
	private float raptorDefenderPosY;
	/// <summary>
	/// Degrees, with x taken from sine and y from cosine, so 0 is straight above the centre.
	/// </summary>
	private int raptorDefenderAng;
	
	// Use this for initialization
	void Start () {
		if (this.gameObject.tag == "DisplayText") {
			displayText.gameObject.SetActiveRecursively(true);
			MusicManager.Instance.PlayCreditsMusic();
			GameManager.Instance.showedCredits = true;
			StartCoroutine(PlayCreditsNow());
		}
		else if (this.gameObject.name == "ScientistFemaleCredits" || this.gameObject.name == "Credits") {
			StartCoroutine(PlayCreditsNow());
		}
		else {
			// Five defenders are spaced 360/5 = 72 degrees apart; any other name keeps the default
			// angle of 0.
			if (this.gameObject.name == "Defender1") raptorDefenderAng=0;
			if (this.gameObject.name == "Defender2") raptorDefenderAng=72;
			if (this.gameObject.name == "Defender3") raptorDefenderAng=144;
			if (this.gameObject.name == "Defender4") raptorDefenderAng=216;
			if (this.gameObject.name == "Defender5") raptorDefenderAng=288;
			StartCoroutine(SpawnFlybotDefenderStart());
		}
	}
	
	void FixedUpdate () {
		if (this.gameObject.name == "ScientistFemaleCredits") {
			// Publishes this object's position as the orbit centre that the defender objects read.
			GameManager.Instance.playerOnIceSkyWallPosX=transform.position.x;
			GameManager.Instance.playerOnIceSkyWallPosY=transform.position.y;
		}
	}
	
	IEnumerator PlayCreditsNow() {
		if (this.gameObject.tag == "DisplayText") {
			displayText.transform.position = new Vector3(0.0f,1.35f,0.0f);
			// The caption waits add up to 98.5 seconds before the music stops, ahead of the other
			// objects' 103 and 105.5 second timers, which count from their own Start.
			yield return new WaitForSeconds(16f);
			displayText.text="Cyber Gargoyle - The Fettered Mind\nwas developed by\nBluepeak Studio";
			yield return new WaitForSeconds(5f);
			displayText.text=string.Empty;
			yield return new WaitForSeconds(8f);
			displayText.transform.position = new Vector3(0.85f,0.8f,0.0f);
			displayText.text="Created and Produced\nby\nJordan Blake";
			yield return new WaitForSeconds(3.5f);
			displayText.text=string.Empty;
			yield return new WaitForSeconds(5f);
			displayText.text="In Memory of\nRobin Hale";
			yield return new WaitForSeconds(3.5f);
			displayText.text=string.Empty;		
			yield return new WaitForSeconds(5f);
			displayText.text="Designer\nJordan Blake";
			yield return new WaitForSeconds(3.5f);
			displayText.text=string.Empty;		
			yield return new WaitForSeconds(4f);
			displayText.text="Graphic Artist\nSam Rivera";
			yield return new WaitForSeconds(3.5f);
			displayText.text=string.Empty;		
			yield return new WaitForSeconds(4f);
			displayText.text="Composers\nCasey Lund\nTaylor Quinn";
			yield return new WaitForSeconds(3.5f);
			displayText.text=string.Empty;		
			yield return new WaitForSeconds(4f);
			displayText.text="Programmer\nJordan Blake";
			yield return new WaitForSeconds(3.5f);
			displayText.text=string.Empty;		
			yield return new WaitForSeconds(7f);
			displayText.text="THE END";
			yield return new WaitForSeconds(5f);
			displayText.text=string.Empty;		
			yield return new WaitForSeconds(14.5f);	
			MusicManager.Instance.StopCreditsMusic();
		}
		else {
			// Both named objects share this timer, so the Credits shift happens 2.5 seconds before
			// the scientist starts moving.
			yield return new WaitForSeconds(103f);	
			if (this.gameObject.name == "Credits") {
				transform.position = new Vector3(-20.0f,transform.position.y,transform.position.z);
			}
			yield return new WaitForSeconds(2.5f);	
			if (this.gameObject.name == "ScientistFemaleCredits") {
				CallScientistF();
			}
		}
	}
	
	void CallScientistF() {
		if (this.gameObject.name == "ScientistFemaleCredits") {
		// On arrival, iTween invokes EndCredits by name on this object.
		iTween.MoveTo(transform.gameObject,iTween.Hash("position",new Vector3(-4f,transform.position.y,transform.position.z),
			"speed",1.5f,"easetype","linear",
			"oncomplete","EndCredits","oncompletetarget",gameObject));
		}
	}

	IEnumerator EndCredits() {
		yield return new WaitForSeconds(0.5f);	
		GameManager.Instance.FadeToBlack();
		yield return new WaitForSeconds(2.5f);	
		MusicManager.Instance.PlayMenuMusic();
		GameManager.Instance.HighScore();
	}
	
	IEnumerator SpawnFlybotDefenderStart() {
		yield return new WaitForSeconds(2f);
		// Radius 0.35 around the centre; for angle 72 the offset is about (0.333, 0.108).
		raptorDefenderPosX=GameManager.Instance.playerOnIceSkyWallPosX+0.35f*Mathf.Sin(raptorDefenderAng*Mathf.Deg2Rad);		
		raptorDefenderPosY=GameManager.Instance.playerOnIceSkyWallPosY+0.35f*Mathf.Cos(raptorDefenderAng*Mathf.Deg2Rad);
		transform.position=new Vector3(raptorDefenderPosX,raptorDefenderPosY,transform.position.z);
		StartCoroutine(FlybotDefenderCircle());
	}
	
	IEnumerator FlybotDefenderCircle() {
		// Turns a positive start angle into its negative equivalent, for example 72 to -288, so
		// the decrement and the -360 wrap below apply.
		if (raptorDefenderAng>0) raptorDefenderAng=raptorDefenderAng-360;
		// Decreasing the angle moves the object from above the centre toward its left, so the
		// orbit runs counterclockwise.
		raptorDefenderAng=raptorDefenderAng-4;
		if (raptorDefenderAng<=-360) raptorDefenderAng=0;
		raptorDefenderPosX=GameManager.Instance.playerOnIceSkyWallPosX+0.35f*Mathf.Sin(raptorDefenderAng*Mathf.Deg2Rad);		
		raptorDefenderPosY=GameManager.Instance.playerOnIceSkyWallPosY+0.35f*Mathf.Cos(raptorDefenderAng*Mathf.Deg2Rad);
		transform.position=new Vector3(raptorDefenderPosX,raptorDefenderPosY,transform.position.z);
		yield return new WaitForSeconds(0.01f);
		
		// Restarts itself after each short wait, so the orbit advances 4 degrees per step and
		// never ends on its own.
		StartCoroutine(FlybotDefenderCircle());		
	}	
}
