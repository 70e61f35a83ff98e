/*
 * Plays background music on channel one and sound effects on channel two. The first instance
 * registers itself as the static Instance. Each Play method returns early if playBgMusic is off,
 * GameManager's noMusic is set or the chosen clip is null. It then starts a fade-in coroutine and
 * assigns and plays the clip. Stop methods start a 0.5 s fade-out and set callbackDelegate so
 * channel one stops when the fade completes. Fades and timed second-channel sounds each use a
 * counter, so a newer call makes an older coroutine give up.
 */
using UnityEngine;
using System.Collections;

public class MusicManager : MonoBehaviour
{
	#region Singleton

	/// <summary>
	/// Stays null until a MusicManager's Awake runs, so reading Instance earlier yields null.
	/// </summary>
	private static MusicManager instance;

    public static MusicManager Instance
	{
		get { return instance; }
	}

	#endregion
	
	public delegate void Callback();
	
	/// <summary>
	/// Runs once, at the end of a completed fade. FadeAudio clears it when a fade starts and after
	/// running it, so it only ever belongs to the latest fade.
	/// </summary>
	public static Callback callbackDelegate;
	
	public AudioSource channelOne;
	
	public AudioSource channelTwo;
	
	public AudioClip defaultBgMusicMainMenu;

	public AudioClip defaultBgMusicForCity;
	
	public AudioClip defaultBgMusicForSewer;
	
	public AudioClip defaultBgMusicForCave;
	
	public AudioClip defaultBgMusicForWater;
	
	public AudioClip defaultBgMusicForSky;
	
	public AudioClip defaultBgMusicForShip;
	
	public AudioClip defaultBgMusicForCastle;
	
	public AudioClip defaultBgMusicForBoss;
	
	public AudioClip defaultBgMusicCredits;

    public AudioClip defaultBgMusicClassic;

	public AudioClip defaultFXSoundIntro1;

	public AudioClip defaultFXSoundIntro2;
	
	public bool playBgMusic = true;
	
	public float BgMusicVolume = 1.5f;
	
	public float FXVolume = 1.5f;

	public float fadeTime = 0.5f;

	/// <summary>
	/// Each FadeAudio takes the next value. A running fade stops as soon as the counter no longer
	/// equals its own value.
	/// </summary>
	private int fadesStarted;

	/// <summary>
	/// Same token scheme for StopFXSecond. Only the most recent StartFXSecond may stop channel two.
	/// </summary>
	private int secondSoundsStarted;

	void Awake()
	{
		// A second MusicManager does not replace the first but still sets its own channel volumes
		// below.
		if (instance == null) 
		{
            instance = this;
		}

        channelOne.volume = BgMusicVolume;
        channelTwo.volume = FXVolume;
	}
	
	public void PlayClassicMusic()
	{
		if (!playBgMusic) 
		{
			return;
		} 

		if (GameManager.Instance.noMusic) 
		{
			return;
		} 

		if (defaultBgMusicClassic == null) 
		{
			return;
		}
		
		StartCoroutine(StartClassicMusic());
	}
	
	private IEnumerator StartClassicMusic()
	{
			// The 1.5 s wait makes the classic track start later than the other Play methods.
			yield return new WaitForSeconds(1.5f);
            StartCoroutine (FadeAudio (fadeTime, Flags.Fade.In, this.channelOne));
            PlayMusicChannelOne(defaultBgMusicClassic);
	}

	public void PlayLevelMusic()
	{
		if (!playBgMusic) 
		{
			return;
		} 

		if (GameManager.Instance.noMusic) 
		{
			return;
		}

		// Levels are grouped by exact name. City, sewer, cave, water, sky, ship, castle and boss
		// groups each map to one clip, tested in this order.
		if (GameManager.Instance.currentLevel == "JovialinaS" || GameManager.Instance.currentLevel == "CongenitarS" || GameManager.Instance.currentLevel == "StreamantinS" || GameManager.Instance.currentLevel == "PitchonumS" || GameManager.Instance.currentLevel == "LoonatosS" || GameManager.Instance.currentLevel == "Warehouse1" || GameManager.Instance.currentLevel == "Warehouse2" || GameManager.Instance.currentLevel == "Warehouse3" || GameManager.Instance.currentLevel == "Lab") 
		{
			if (defaultBgMusicForCity == null) 
            {
                return;
            }
			
			StartCoroutine (FadeAudio (fadeTime, Flags.Fade.In, this.channelOne));
			PlayMusicChannelOne (defaultBgMusicForCity);
             
		}
		else if (GameManager.Instance.currentLevel == "Sewer" || GameManager.Instance.currentLevel == "JovialinaU" || GameManager.Instance.currentLevel == "CongenitarU" || GameManager.Instance.currentLevel == "StreamantinU" || GameManager.Instance.currentLevel == "PitchonumU" || GameManager.Instance.currentLevel == "LoonatosU" || GameManager.Instance.currentLevel == "LoonatosSR") 
		{
			if (defaultBgMusicForSewer == null) 
			{
				return;
			}
			
			StartCoroutine (FadeAudio (fadeTime, Flags.Fade.In, this.channelOne));
			PlayMusicChannelOne (defaultBgMusicForSewer);
		}
        else if (GameManager.Instance.currentLevel == "Cave" || GameManager.Instance.currentLevel == "Prolog")
		{
			if (defaultBgMusicForCave == null) 
			{
				return;
			}
			
			StartCoroutine (FadeAudio (fadeTime, Flags.Fade.In, this.channelOne));
			PlayMusicChannelOne (defaultBgMusicForCave);
		}
		else if (GameManager.Instance.currentLevel == "Water")
		{
			if (defaultBgMusicForWater == null) 
			{
				return;
			}
			
			StartCoroutine (FadeAudio (fadeTime, Flags.Fade.In, this.channelOne));
			PlayMusicChannelOne (defaultBgMusicForWater);
		}
		else if (GameManager.Instance.currentLevel == "SkyTower" || GameManager.Instance.currentLevel == "Sky" || GameManager.Instance.currentLevel == "Forest")
		{
			if (defaultBgMusicForSky == null) 
			{
				return;
			}
			
			StartCoroutine (FadeAudio (fadeTime, Flags.Fade.In, this.channelOne));
			PlayMusicChannelOne (defaultBgMusicForSky);
		}
		else if (GameManager.Instance.currentLevel == "SkyShip")
		{
			if (defaultBgMusicForShip == null) 
			{
				return;
			}
			
			StartCoroutine (FadeAudio (fadeTime, Flags.Fade.In, this.channelOne));
			PlayMusicChannelOne (defaultBgMusicForShip);
		}
		else if (GameManager.Instance.currentLevel == "Castle")
		{
			if (defaultBgMusicForCastle == null) 
			{
				return;
			}
			
			StartCoroutine (FadeAudio (fadeTime, Flags.Fade.In, this.channelOne));
			PlayMusicChannelOne (defaultBgMusicForCastle);
		}
		else if (GameManager.Instance.currentLevel == "Warehouse2Boss" || GameManager.Instance.currentLevel == "CaveBoss" || GameManager.Instance.currentLevel == "LabBoss" || GameManager.Instance.currentLevel == "SkyTowerBoss" || GameManager.Instance.currentLevel == "SkyShipBoss" || GameManager.Instance.currentLevel == "CastleBoss" || GameManager.Instance.currentLevel == "WaterBoss" || GameManager.Instance.currentLevel == "Prolog2")
		{
			// A boss level whose boss is flagged defeated plays its area track instead of the boss
			// track. LabBoss, Warehouse2Boss and WaterBoss use the city clip. Other boss levels,
			// and the listed ones before the boss is beaten, play the boss clip.
			if ((GameManager.Instance.currentLevel == "LabBoss" && GameManager.Instance.bossPoliceDefeated) || (GameManager.Instance.currentLevel == "Warehouse2Boss" && GameManager.Instance.bossTankDefeated) || (GameManager.Instance.currentLevel == "WaterBoss" && GameManager.Instance.bossSeahorseDefeated))
            {
                if (defaultBgMusicForCity == null)
                {
                    return;
                }

                StartCoroutine(FadeAudio(fadeTime, Flags.Fade.In, this.channelOne));
                PlayMusicChannelOne(defaultBgMusicForCity);
            }
            else if ((GameManager.Instance.currentLevel == "SkyTowerBoss" && GameManager.Instance.bossGargoyle3Defeated)) 
            {
                if (defaultBgMusicForSky == null)
                {
                    return;
                }

                StartCoroutine(FadeAudio(fadeTime, Flags.Fade.In, this.channelOne));
                PlayMusicChannelOne(defaultBgMusicForSky);
            }
            else if ((GameManager.Instance.currentLevel == "SkyShipBoss" && GameManager.Instance.bossScientistDefeated)) 
            {
                if (defaultBgMusicForShip == null)
                {
                    return;
                }

                StartCoroutine(FadeAudio(fadeTime, Flags.Fade.In, this.channelOne));
                PlayMusicChannelOne(defaultBgMusicForShip);
            }
            else if ((GameManager.Instance.currentLevel == "CastleBoss" && GameManager.Instance.bossNinjaDefeated))
            {
                if (defaultBgMusicForCastle == null)
                {
                    return;
                }

                StartCoroutine(FadeAudio(fadeTime, Flags.Fade.In, this.channelOne));
                PlayMusicChannelOne(defaultBgMusicForCastle);
            }
            else
            {
                if (defaultBgMusicForBoss == null)
                {
                    return;
                }

                StartCoroutine(FadeAudio(fadeTime, Flags.Fade.In, this.channelOne));
                PlayMusicChannelOne(defaultBgMusicForBoss);
            }
		}
		else if (GameManager.Instance.showTxtPic == 3) 
		{
			if (defaultFXSoundIntro2 == null) 
            {
                return;
            }
			
			// A zero fade time makes Time.deltaTime / 0 infinite on the first step. Mathf.Lerp
			// clamps that, so the volume goes straight to BgMusicVolume.
			StartCoroutine (FadeAudio (0.0f, Flags.Fade.In, this.channelOne));
			PlayMusicChannelOne (defaultFXSoundIntro2);
             
		}
		else if (GameManager.Instance.showTxtPic == 1) 
		{
			if (defaultFXSoundIntro1 == null) 
			{
				return;
			}
			
			StartCoroutine (FadeAudio (0.0f, Flags.Fade.In, this.channelOne));
			PlayMusicChannelOne (defaultFXSoundIntro1);
		}
	}

	public void StopLevelMusic()
	{
		if (!playBgMusic) 
		{
			return;
		}

		// The callback must be assigned after StartCoroutine returns. The coroutine's first step,
		// run inside StartCoroutine, clears callbackDelegate, and an earlier assignment would be
		// wiped.
		StartCoroutine (FadeAudio (0.5f, Flags.Fade.Out, this.channelOne));

		MusicManager.callbackDelegate = delegate
		{
		    this.Stop(this.channelOne);
		};
	}
	
	public void PlayMenuMusic()
	{
		if (!playBgMusic) 
		{
			return;
		} 

		if (GameManager.Instance.noMusic) 
		{
			return;
		}  

		if (defaultBgMusicMainMenu == null) 
		{
			return;
		}

        StartCoroutine (FadeAudio (fadeTime, Flags.Fade.In, this.channelOne));
        PlayMusicChannelOne(defaultBgMusicMainMenu);
	}
	
	public void StopMenuMusic()
	{
		if (!playBgMusic) 
		{
			return;
		} 

		StartCoroutine (FadeAudio (0.5f, Flags.Fade.Out, this.channelOne));
		
		MusicManager.callbackDelegate = delegate
		{
		    this.Stop(this.channelOne);
		};
	}
	
	public void PlayCreditsMusic()
	{
		if (!playBgMusic) 
		{
			return;
		} 

		if (GameManager.Instance.noMusic) 
		{
			return;
		} 

		if (defaultBgMusicCredits == null) 
		{
			return;
		}
		
		StartCoroutine (FadeAudio (fadeTime, Flags.Fade.In, this.channelOne));
        PlayMusicChannelOne(defaultBgMusicCredits);
	}
	
	public void StopCreditsMusic()
	{
		if (!playBgMusic) 
		{
			return;
		} 

		StartCoroutine (FadeAudio (0.5f, Flags.Fade.Out, this.channelOne));
		
		MusicManager.callbackDelegate = delegate
		{
		    this.Stop(this.channelOne);
		};
	}

    /// <summary>
    /// noSfx is checked but not playBgMusic.
    /// </summary>
    public void StartFX(AudioClip defaultFXSound)
    {
       if (GameManager.Instance.noSfx)
       {
           return;
       }

       PlaySoundOneShot(defaultFXSound);
       
    }

    /// <summary>
    /// This plays on channel two as its clip, so it replaces whatever channel two was playing, then
    /// schedules a stop after the clip's length.
    /// </summary>
    public void StartFXSecond(AudioClip defaultFXSound)
    {
       if (GameManager.Instance.noSfx)
       {
           return;
       }

       PlayMusicChannelTwo(defaultFXSound);

       // Example: start a 3 s clip, then another 1 s later. The first timer wakes at 3 s, sees the
       // counter moved on, and leaves the second sound playing.
       StartCoroutine (StopFXSecond(defaultFXSound.length));
    }

    public void StopFX()
    {
        this.Stop(this.channelTwo);
    }

    IEnumerator StopFXSecond(float lengthSound)
    {
        int sound = ++secondSoundsStarted;
        yield return new WaitForSeconds(lengthSound);
        if (sound == secondSoundsStarted)
        {
            this.Stop(this.channelTwo);
        }
    }
	
    void PlayMusicChannelOne(AudioClip clip)
    {
        if ( channelOne && clip )
        {
            channelOne.clip = clip;
            channelOne.Play();
        }
    }

    void PlayMusicChannelTwo(AudioClip clip)
    {
        if ( channelTwo && clip )
        {
            channelTwo.clip = clip;
            channelTwo.Play();
        }
    }

	void PlaySoundOneShot(AudioClip clip)
	{
		if ( channelTwo && clip )
		{
			// PlayOneShot does not change channelTwo.clip, so one-shots can overlap each other and
			// a clip started by StartFXSecond.
			channelTwo.PlayOneShot (clip, channelTwo.volume);
		}
	}

    void Stop(AudioSource src)
    {
        src.Stop();
    }

    // A newer fade takes channel one over: the older one stops and its pending callback is dropped
    IEnumerator FadeAudio(float timer, Flags.Fade fadeType, AudioSource src)
    {
    // Taking a token and clearing the callback happen before the first yield, so they run inside
    // StartCoroutine itself.
    int fade = ++fadesStarted;
    MusicManager.callbackDelegate = null;
    // A fade-out always starts from BgMusicVolume, not from the channel's current volume.
    float start = fadeType == Flags.Fade.In ? 0.0f : this.BgMusicVolume;
    float end = fadeType == Flags.Fade.In ? this.BgMusicVolume : 0.0f;
    float i = 0.0f;
    while (i <= 1.0f) {
        // i is the fade fraction. With timer 0.5 s at 50 fps it grows by 0.04 a frame, so the loop
        // runs about 26 frames; Lerp clamps the overshoot past 1.
        i += Time.deltaTime / timer;
        src.volume = Mathf.Lerp(start, end, i);
        yield return null;
        // The check comes after the yield, so a superseded fade still applies one volume step,
        // then exits without running the callback.
        if (fade != fadesStarted) {
            yield break;
        }
    }
    if (MusicManager.callbackDelegate != null) {
        MusicManager.callbackDelegate();
    }

    MusicManager.callbackDelegate = null;
}
}
