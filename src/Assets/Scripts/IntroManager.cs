using UnityEngine;
using System.Collections;

/// <summary>
/// One script serves every intro object. Which part runs depends on the object's tag or name and on
/// GameManager.Instance.showTxtPic, so renaming a scene object silently drops its branch.
/// </summary>
public class IntroManager : MonoBehaviour
{
	tk2dSpriteAnimator objectSprite;
	public TextMesh displayText;
	
	bool introGargoyleAtDestination;
	
	int currentScaleVariable;
	
	int pic = 1;
	Vector3 originalSize = Vector3.zero;
	
	float soundLength;
	public AudioClip introSound;
	public AudioClip introSound2;
	public AudioClip introSound3;	
	
	/// <summary>
	/// Only the spark and weld objects get an animator. PlayRepeatRandomSound, the only user of
	/// objectSprite, is started just for those two.
	/// </summary>
	void Awake()
	{
		pic = GameManager.Instance.showTxtPic;
		if (pic==2 && gameObject.name=="IntroPart2Spark" || pic==4 && gameObject.name=="IntroPart4Weld")
		{
			objectSprite = gameObject.GetComponent < tk2dSpriteAnimator > ();
		}		
	}
	
	void Start()
	{
		if (gameObject.tag == "DisplayText")
		{
			displayText.gameObject.SetActiveRecursively(true);
			StartCoroutine (PlayTextNow());
		}
		else if (gameObject.name == "CancelButton")
		{
			// The skip button is offered only for an intro whose alreadyShowedPic flag is set;
			// otherwise it is moved to x = 10.
			if (pic==1 && GameManager.Instance.alreadyShowedPic1 || pic==2 && GameManager.Instance.alreadyShowedPic2 || pic==3 && GameManager.Instance.alreadyShowedPic3 || pic==4 && GameManager.Instance.alreadyShowedPic4)
			{
				GameManager.Instance.useButton = true;
			}
			else
			{
				transform.position = new Vector3(10,transform.position.y,transform.position.z);
			}
		}						
		else
		{
			StartCoroutine (PlayPicNow());
		}
	}
	
	/// <summary>
	/// Goes to the same scene as the end of PlayTextNow, with the same music stop and GameManager
	/// flags. It leaves the alreadyShowedPic flags alone, since the button is only offered once
	/// they are set. A pic outside 1 to 4 does nothing here.
	/// </summary>
	public void CancelIntroNow()
	{
		if (pic == 1)
		{						
			MusicManager.Instance.StopLevelMusic();
			GameManager.Instance.Sewer();
		}
		else if (pic == 2)
		{
			GameManager.Instance.playerAppearsOnLeft = false;
			GameManager.Instance.Forest();
		}
		else if (pic == 3)
		{
			MusicManager.Instance.StopLevelMusic();
			GameManager.Instance.SkyTowerBoss();
		}
		else if (pic == 4)
		{
			GameManager.Instance.showedPic4 = true;
			GameManager.Instance.CastleBoss();
		}
	}
	
	IEnumerator PlayPicNow()
	{
		// Pictures appear at 32 s. On the text timeline that is 4 s into the 6 s blank gap that
		// starts at 7 + 3 × 7 = 28 s, before the centred lines show at 34 s.
		yield return new WaitForSeconds(32);
		                                
		if (pic==1 && (gameObject.name=="IntroPart1" || gameObject.name=="IntroPart1Water"))
		{
			if (gameObject.name=="IntroPart1Water")
			{
				transform.position = new Vector3(-1.145f,gameObject.transform.position.y,gameObject.transform.position.z);
				MusicManager.Instance.PlayLevelMusic();
			}
			else
			{
				transform.position = new Vector3(0,gameObject.transform.position.y,gameObject.transform.position.z);				
			}
		}
		else if (pic==2 && (gameObject.name=="IntroPart2" || gameObject.name=="IntroPart2Spark"))
		{
			if (gameObject.name=="IntroPart2Spark")
			{
				transform.position = new Vector3(-0.01f,gameObject.transform.position.y,gameObject.transform.position.z);
				StartCoroutine(PlayRepeatRandomSound());
			}
			else
			{
				transform.position = new Vector3(0,gameObject.transform.position.y,gameObject.transform.position.z);				
			}
		}			
		else if (pic==3 && gameObject.name=="IntroPart3")
		{
			MusicManager.Instance.PlayLevelMusic();
			transform.position = new Vector3(0,gameObject.transform.position.y,gameObject.transform.position.z);
		}
		else if (pic==3 && gameObject.name=="IntroPart3Gargoyle")
		{
			transform.position = new Vector3(-0.5f,gameObject.transform.position.y,gameObject.transform.position.z);
			// Must be captured before MoveGargoyleCloser starts MakeBigger, which multiplies this
			// value. Otherwise it is still Vector3.zero and the gargoyle shrinks to nothing.
			originalSize = transform.localScale;
			MoveGargoyleCloser();
		}
		else if (pic==4 && (gameObject.name=="IntroPart4" || gameObject.name=="IntroPart4Weld"))
		{
			if (gameObject.name=="IntroPart4Weld")
			{
				transform.position = new Vector3(0.312f,gameObject.transform.position.y,gameObject.transform.position.z);
				StartCoroutine(PlayRepeatRandomSound());
			}
			else
			{
				transform.position = new Vector3(0,gameObject.transform.position.y,gameObject.transform.position.z);				
			}
		}
	}
	
	IEnumerator PlayRepeatRandomSound()
	{
		// Integer Random.Range excludes the upper bound, so this picks 1 to 3 and the else branch
		// plays introSound3.
		int randomSound = Random.Range(1,4);
		if (randomSound == 1)
		{
			MusicManager.Instance.StartFX(introSound);
			soundLength = introSound.length;
			if (pic==2){
				objectSprite.Play("sparkAnim");				
			}
			else
			{
				objectSprite.Play("weldAnim");				
			}
			objectSprite.AnimationCompleted = null;
		}
		else if (randomSound == 2)
		{
			MusicManager.Instance.StartFX(introSound2);
			soundLength = introSound2.length;
			if (pic==2){
				objectSprite.Play("sparkAnim");				
			}
			else
			{
				objectSprite.Play("weldAnim");				
			}
			objectSprite.AnimationCompleted = null;
		}
		else
		{
			MusicManager.Instance.StartFX(introSound3);
			soundLength = introSound3.length;
			if (pic==2){
				objectSprite.Play("sparkAnim");				
			}
			else
			{
				objectSprite.Play("weldAnim");				
			}
			objectSprite.AnimationCompleted = null;
		}
		
		// Started only after soundLength is set, because StopAnim reads it at once to schedule the
		// stop animation 0.1 s before the clip ends.
		StartCoroutine(StopAnim());
						
		// Picks 1 to 5, giving a pause of 1, 1.5, 2, 2.5 or 3 s after the clip. For example, a 0.8
		// s clip with choice 3 repeats after 2.8 s.
		int timeRandomSound = Random.Range(1,6);
		if (timeRandomSound == 1)
		{
			yield return new WaitForSeconds(1+soundLength);
		}
		else if (timeRandomSound == 2)
		{
			yield return new WaitForSeconds(1.5f+soundLength);
		}
		else if (timeRandomSound == 3)
		{
			yield return new WaitForSeconds(2+soundLength);
		}
		else if (timeRandomSound == 4)
		{
			yield return new WaitForSeconds(2.5f+soundLength);
		}
		else
		{
			yield return new WaitForSeconds(3+soundLength);				
		}
		// Each round starts a fresh coroutine instead of looping, so the effect repeats until the
		// object is destroyed with the scene.
		StartCoroutine(PlayRepeatRandomSound());			
	}
	
	IEnumerator StopAnim()
	{
		yield return new WaitForSeconds(soundLength-0.1f);
		
		if (pic==2){
			objectSprite.Play("sparkStopAnim");
			objectSprite.AnimationCompleted = null;
		}
		else
		{
			objectSprite.Play("weldStopAnim");
			objectSprite.AnimationCompleted = null;				
		}
	}
		
	void MoveGargoyleCloser()
	{
		StartCoroutine(MakeBigger());
		// Moves at 0.02 units per second with linear easing toward (-0.005, 0), so the duration
		// depends on the start position rather than being fixed.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-0.005f,0,gameObject.transform.position.z), "speed", 0.02f, "easetype", "linear", "oncomplete", "MoveToDestination", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// iTween calls this by name through oncomplete. Renaming it means the MakeBigger loop never
	/// ends.
	/// </summary>
	void MoveToDestination()
	{
		introGargoyleAtDestination = true;
	}	

	/// <summary>
	/// Scale grows linearly rather than compounding, because each step multiplies the captured
	/// originalSize: ×1 at 2 s, ×2 at 4 s, ×3 at 6 s. Growth stops at the first check after
	/// MoveToDestination sets the flag.
	/// </summary>
	IEnumerator MakeBigger()
	{
		yield return new WaitForSeconds(2);
		if (!introGargoyleAtDestination)
		{				
			transform.localScale = originalSize;
			currentScaleVariable++;
			
			transform.localScale = originalSize * currentScaleVariable;
			
			StartCoroutine(MakeBigger());
		}
	}
	
	/// <summary>
	/// In the paragraph phase each update repeats the previous text and appends to it, so the block
	/// grows from the upper left. The later lines then show one at a time, centred. For pic 1 the
	/// whole sequence lasts 4 × 7 + 6 + 5 × 7 = 69 s before the scene loads.
	/// </summary>
	IEnumerator PlayTextNow()
	{
		displayText.transform.position = new Vector3(-1.6f,0.9f,0);
		displayText.anchor = TextAnchor.UpperLeft;
		displayText.alignment = TextAlignment.Left;
		yield return new WaitForSeconds(7);
		
		if (pic == 1)
		{
			displayText.text = "You hear drops, each time louder. Your head\nhurts, it hurts unbelievably.";
			yield return new WaitForSeconds(7);
			displayText.text = "You hear drops, each time louder. Your head\nhurts, it hurts unbelievably.\n\nYour eyes open slowly. It's dark. It gets brighter\nbut very blurry.";
			yield return new WaitForSeconds(7);
			displayText.text = "You hear drops, each time louder. Your head\nhurts, it hurts unbelievably.\n\nYour eyes open slowly. It's dark. It gets brighter\nbut very blurry.\n\nFinally your eyes see clearly and adapt to the\nenvironment. You start checking out the area\nby turning your head sidewise.";
			yield return new WaitForSeconds(7);
			displayText.text = string.Empty;
			yield return new WaitForSeconds(6);			
			displayText.transform.position = new Vector3(0,-1,0);
			displayText.anchor = TextAnchor.UpperCenter;
			displayText.alignment = TextAlignment.Center;
			displayText.text = "Confused you think:\n'What am I doing in the sewer?'";
			yield return new WaitForSeconds(6);	
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "You’re trying to remember something,\nbut you cannot.";
			yield return new WaitForSeconds(6);	
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "After staring at your legs for a moment,\nyour head starts sinking downwards.";
			yield return new WaitForSeconds(6);	
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "Irritated you think:\n'What am I doing in this machine?'";
			yield return new WaitForSeconds(6);	
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "Suddenly you notice something.\nShocked you think to yourself: 'Who am I?'";
			yield return new WaitForSeconds(6);	
			displayText.text = string.Empty;			
			yield return new WaitForSeconds(1);	
			
			MusicManager.Instance.StopLevelMusic();
			// Written to PlayerPrefs only the first time; this flag is what lets Start offer the
			// cancel button.
			if (GameManager.Instance.alreadyShowedPic1 == false)
			{
				GameManager.Instance.alreadyShowedPic1 = true;							
				PlayerPrefs.SetInt("AlreadyShowedPic1", (GameManager.Instance.alreadyShowedPic1) ? 1 : 0);
			}
			GameManager.Instance.Sewer();
		}
		else if (pic == 2)
		{		
			displayText.text = "Memories of that fight are partially slowly\ncoming back. You're searching for more inside\nyour brain with a fixed stare in your eyes.";
			yield return new WaitForSeconds(7);
			displayText.text = "Memories of that fight are partially slowly\ncoming back. You're searching for more inside\nyour brain with a fixed stare in your eyes.\n\nNow you can see the fight in front of your eyes,\nand feel the pain from Gargoylus’ strong hits.\nEach hit hurts more.";
			yield return new WaitForSeconds(7);
			displayText.text = "Memories of that fight are partially slowly\ncoming back. You're searching for more inside\nyour brain with a fixed stare in your eyes.\n\nNow you can see the fight in front of your eyes,\nand feel the pain from Gargoylus’ strong hits.\nEach hit hurts more.\n\nYou start feeling the hopelessness of the\nsituation in your bones. More flashbacks are\ncoming back that make it even more intense.";
			yield return new WaitForSeconds(7);
			displayText.text = string.Empty;
			yield return new WaitForSeconds(6);			
			displayText.transform.position = new Vector3(0,-1,0);
			displayText.anchor = TextAnchor.UpperCenter;
			displayText.alignment = TextAlignment.Center;
			displayText.text = "Gargoylus is coming closer\nand his red eyes are penetrating you.";
			yield return new WaitForSeconds(6);	
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "Caught in the corner\nyou're overwhelmed by exhaustion and fear.";
			yield return new WaitForSeconds(6);	
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "Gargoylus right fist is approaching fast\ntowards your face,";
			yield return new WaitForSeconds(6);	
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "and when he hits you\nyou stop staring into space.";
			yield return new WaitForSeconds(6);	
			displayText.text = string.Empty;			
			yield return new WaitForSeconds(1);				
			if (GameManager.Instance.alreadyShowedPic2 == false)
			{
				GameManager.Instance.alreadyShowedPic2 = true;			
				PlayerPrefs.SetInt("AlreadyShowedPic2", (GameManager.Instance.alreadyShowedPic2) ? 1 : 0);
			}
			GameManager.Instance.playerAppearsOnLeft = false;
			GameManager.Instance.Forest();
		}
		else if (pic == 3)
		{
			displayText.text = "You've arrived at the top of the Medici Building.\nIt’s already night and the full moon is shining\nbrightly.";
			yield return new WaitForSeconds(7);
			displayText.text = "You've arrived at the top of the Medici Building.\nIt’s already night and the full moon is shining\nbrightly.\n\nAs you are staring at the full moon, a small\nshape appears in front of the moon. You're\ntrying to recognize what it is, however it's too\nsmall.";
			yield return new WaitForSeconds(7);
			displayText.text = "You've arrived at the top of the Medici Building.\nIt’s already night and the full moon is shining\nbrightly.\n\nAs you are staring at the full moon, a small\nshape appears in front of the moon. You're\ntrying to recognize what it is, however it's too\nsmall.\n\nBut it seems to come closer.";
			yield return new WaitForSeconds(7);
			displayText.text = string.Empty;
			yield return new WaitForSeconds(6);			
			displayText.transform.position = new Vector3(0,-1,0);
			displayText.anchor = TextAnchor.UpperCenter;
			displayText.alignment = TextAlignment.Center;
			displayText.text = "Still observing the unidentified object,\nyou start recognizing some shapes.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "It looks like a big flying bird.";
			yield return new WaitForSeconds(3);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "As it comes closer you recognize it\nand suddenly your breath stops.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "It's Gargoylus and he's approaching\nat a fast pace.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			MusicManager.Instance.StopLevelMusic();
			if (GameManager.Instance.alreadyShowedPic3 == false)
			{
				GameManager.Instance.alreadyShowedPic3 = true;			
				PlayerPrefs.SetInt("AlreadyShowedPic3", (GameManager.Instance.alreadyShowedPic3) ? 1 : 0);
			}
			GameManager.Instance.SkyTowerBoss();
		}
		else if (pic == 4)
		{
			displayText.text = "Standing there in front of evil itself and being\nconfronted with the fact that you killed your\nown father, your thoughts preoccupy your mind.";
			yield return new WaitForSeconds(7);
			displayText.text = "Standing there in front of evil itself and being\nconfronted with the fact that you killed your\nown father, your thoughts preoccupy your mind.\n\nYou don’t want to believe his words, but\nsomehow you know that he said the truth.";
			yield return new WaitForSeconds(7);
			displayText.text = "Standing there in front of evil itself and being\nconfronted with the fact that you killed your\nown father, your thoughts preoccupy your mind.\n\nYou don’t want to believe his words, but\nsomehow you know that he said the truth.\n\nStill in shock due to the revelation you suddenly\nget another flashback.";
			yield return new WaitForSeconds(7);
			displayText.text = string.Empty;
			yield return new WaitForSeconds(6);			
			displayText.transform.position = new Vector3(0,-1,0);
			displayText.anchor = TextAnchor.UpperCenter;
			displayText.alignment = TextAlignment.Center;
			displayText.text = "You’re lying gagged on a table with\nscientists and machines surrounding you.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "The assembly seems\nto have entered the final stage.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "You notice some blood,\nwhich makes you feel sick.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "However you don’t feel any pain\ndue to all the chemicals in your body.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "Your father is standing at your side,\nentering the final commands to the machine.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "The machine starts moving and\ncontinues to assemble the final pieces.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "You feel a narrow channelling\nof impulse and energy.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "You smell how it gets hotter and you're\nhearing some words in the background,";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "but you cannot understand them\nas they're too soft.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			displayText.text = "The words are getting louder\nand you awake out of the flashback.";
			yield return new WaitForSeconds(6);		
			displayText.text = string.Empty;
			yield return new WaitForSeconds(1);
			
			// showedPic4 is set on every pass, while alreadyShowedPic4 is persisted only once.
			GameManager.Instance.showedPic4 = true;
			if (GameManager.Instance.alreadyShowedPic4 == false)
			{
				GameManager.Instance.alreadyShowedPic4 = true;			
				PlayerPrefs.SetInt("AlreadyShowedPic4", (GameManager.Instance.alreadyShowedPic4) ? 1 : 0);
			}
			GameManager.Instance.CastleBoss();
		}
		else
		{
			// Any pic other than 1 to 4 plays the closing text and goes to the credits without
			// setting a flag.
			displayText.text = "Absent-mindedly you leave the castle towards\nthe south.";
			yield return new WaitForSeconds(7);
			displayText.text = "Absent-mindedly you leave the castle towards\nthe south.\n\nThe words that you've read are now circling in\nyour head and make you choke with confusion. As\nthe words manifest themselves in your brain\nthey make you shudder.";
			yield return new WaitForSeconds(7);
			displayText.text = "Absent-mindedly you leave the castle towards\nthe south.\n\nThe words that you've read are now circling in\nyour head and make you choke with confusion. As\nthe words manifest themselves in your brain\nthey make you shudder.\n\nVery softly and yet very imperiously all of your\nmemories – together with your good or bad\nfeelings about them – start coming back.";
			yield return new WaitForSeconds(7);
			displayText.text = "Arriving at the ocean and standing at a cliff coast,\nyou look up into the evening sky, into the\nblue horizon, and finally down at the setting sun.";
			yield return new WaitForSeconds(7);
			displayText.text = "Arriving at the ocean and standing at a cliff coast,\nyou look up into the evening sky, into the\nblue horizon, and finally down at the setting sun.\n\nSuddenly you remember your name and in a\nlow voice you utter: 'I am ... Kate Lane.'";
			yield return new WaitForSeconds(7);
			GameManager.Instance.Credits();
		}		
	}
}
