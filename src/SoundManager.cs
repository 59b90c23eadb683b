/*
 * Plays, stops and queries the game's named sounds through one scene object that survives scene
 * loads; the static Instance property finds that object lazily. The static entry points take a
 * string name, and a switch maps it to an AudioSource assigned in the inspector; unknown names are
 * only logged. The static soundOn flag is saved in PlayerPrefs under "SoundOn" and gates all three
 * lookups, while ToggleSound flips it and mutes the child sources. Music is handled differently:
 * stopping fades it out in a coroutine, and playing cancels that coroutine and restores full
 * volume.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// These are used as booleans, with 1 meaning on. Of the two, only soundOn is checked by the
	/// playback methods here; musicOn is only loaded and saved.
	/// </summary>
	public static int musicOn = 1, soundOn = 1;

	public static bool forceTurnOff = false;

	//Menjana soundovi
	public AudioSource buttonClick, popupArrive, popupDepart, smallParticle, bigParticle,
		miniGameWrong, miniGameCorrect, characterSelected, characterUnlockedSound, badgeEarned;

	[Header ("Item sounds")]
	public AudioSource	iceOnBruiseSound, cottonWoolSound, woundStichedSound, plasterSound, smallClockSound,
						tissueSound, eyeDropsSound, rendgenSound, boneMatchedSound, spraySound, laserSound, calibrateItemSound;

	[Header ("Music")]
	public AudioSource gameplayMusic;

	[Header("ObjectHolders")]
	public GameObject musicObjectsHolder;
	public GameObject fxObjectsHolder;
	public Sprite musicOffImageHolder,
		  		  musicOffSprite,
				  musicOnImageHolder,
				  musicOnSprite;

	/// <summary>
	/// The getter caches the first SoundManager found by scanning loaded objects. If none exists it
	/// returns null, the scan is repeated on the next access, and any static call below that
	/// touches Instance throws a NullReferenceException.
	/// </summary>
	private static SoundManager instance;

	public static SoundManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
			}

			return instance;
		}
	}

	/// <summary>
	/// Build indices 2, 3 and 4 start the music. Checking whether it is already playing stops it
	/// restarting from the beginning when moving between those scenes; music still fading out
	/// (volume below 1) is started again.
	/// </summary>
	public void OnLevelWasLoaded(int level)
	{
        if ((level == 2 || level == 3 || level == 4) && soundOn == 1)
        {
            if (!IsSoundPlaying("Music") || gameplayMusic.volume < 1f)
            {
                PlaySound("Music");
            }
        }
	}

    /// <summary>
    /// DontDestroyOnLoad keeps this object, its child AudioSources and running coroutines across
    /// scene changes, so music started in one scene carries on into the next.
    /// </summary>
    void Start()
	{
		DontDestroyOnLoad (gameObject);
		// The presence of the SoundOn key alone marks settings as already saved; both values are
		// then read back.
		if (PlayerPrefs.HasKey("SoundOn"))
		{
			musicOn = PlayerPrefs.GetInt ("MusicOn");
			soundOn = PlayerPrefs.GetInt ("SoundOn");
		}	
		else // Sound default on
		{
			PlayerPrefs.SetInt("SoundOn", 1);
			PlayerPrefs.SetInt("MusicOn", 1);
			musicOn = 1;
			soundOn = 1;
		}


		// This keeps the device screen from dimming or locking while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// Flips soundOn between 0 and 1, saves it, and mutes or unmutes each direct child of Instance;
	/// each such child must carry an AudioSource or the loop throws. Any other value leaves
	/// everything unchanged. Both branches then find an object named Canvas with a MenuManager and
	/// swap the sprite of the Image on the first child of its soundButton, so a scene without them
	/// throws after the flag is saved.
	/// </summary>
	public static void ToggleSound()
	{
		if (soundOn == 0) 
		{
			soundOn = 1;

			PlayerPrefs.SetInt ("SoundOn", 1);

			foreach (Transform sound in Instance.transform) 
			{
				sound.GetComponent<AudioSource>().mute = false;
			}

            // This must run after soundOn is set to 1, because PlaySound ignores every call while
            // it is 0. Play restarts the music from its beginning.
            PlaySound("Music");

			GameObject.Find("Canvas").GetComponent<MenuManager>().soundButton.transform.GetChild(0).GetComponent<Image>().sprite = Instance.musicOnSprite;
		}
		else if(soundOn == 1)
		{
			soundOn = 0;

			PlayerPrefs.SetInt ("SoundOn", 0);

			foreach (Transform sound in Instance.transform) 
			{
                // Muting leaves sources playing silently, so the music keeps advancing while sound
                // is off.
                sound.GetComponent<AudioSource>().mute = true;
            }

			GameObject.Find("Canvas").GetComponent<MenuManager>().soundButton.transform.GetChild(0).GetComponent<Image>().sprite = Instance.musicOffSprite;
		}
	}
    
	/// <summary>
	/// Names must match the case labels exactly, including letter case. While soundOn is not 1 the
	/// call does nothing at all, not even the unknown-name log.
	/// </summary>
	public static void PlaySound(string soundName)
	{
		if (soundOn == 1) 
		{
			switch(soundName)
			{
				case "ButtonClick":
				{
					Instance.buttonClick.Play();
					break;
				}
				case "PopupArrive":
				{
					Instance.popupArrive.Play();
					break;
				}
				case "PopupDepart":
				{
					Instance.popupDepart.Play();
					break;
				}
				case "SmallParticle":
				{
					Instance.smallParticle.Play();
					break;
				}
				case "BigParticle":
				{
					Instance.bigParticle.Play();
					break;
				}
				case "MiniGameWrong":
				{
					Instance.miniGameWrong.Play();
					break;
				}
				case "MiniGameCorrect":
				{
					Instance.miniGameCorrect.Play();
					break;
				}
				case "CharacterSelected":
				{
					Instance.characterSelected.Play();
					break;
				}
				case "CharacterUnlockedSound":
				{
					Instance.characterUnlockedSound.Play();
					break;
				}
				case "BadgeEarned":
				{
					Instance.badgeEarned.Play();
					break;
				}
								case "IceOnBruiseSound":
				{
					Instance.iceOnBruiseSound.Play();
					break;
				}
				case "CottonWoolSound":
				{
					Instance.cottonWoolSound.Play();
					break;
				}
				case "WoundStichedSound":
				{
					Instance.woundStichedSound.Play();
					break;
				}
				case "PlasterSound":
				{
					Instance.plasterSound.Play();
					break;
				}
				case "SmallClockSound":
				{
					Instance.smallClockSound.Play();
					break;
				}
				case "TissueSound":
				{
					Instance.tissueSound.Play();
					break;
				}
				case "EyeDropsSound":
				{
					Instance.eyeDropsSound.Play();
					break;
				}
				case "RendgenSound":
				{
					Instance.rendgenSound.Play();
					break;
				}
				case "BoneMatchedSound":
				{
					Instance.boneMatchedSound.Play();
					break;
				}
				case "SpraySound":
				{
					Instance.spraySound.Play();
					break;
				}
				case "LaserSound":
				{
					Instance.laserSound.Play();
					break;
				}
				case "CalibrateItemSound":
				{
					Instance.calibrateItemSound.Play();
					break;
				}
				case "Music":
				{
					// Cancels a running FadeOut, which would otherwise stop the music again.
					Instance.StopAllCoroutines();
					Instance.gameplayMusic.volume = 1f;
					Instance.gameplayMusic.Play();
					break;
				}
				default: 
				{
					Debug.Log ("Ne postoji zvuk: " + soundName);
					break;
				}
			}
		}
	}

	/// <summary>
	/// This uses the same names and the same soundOn gate as PlaySound, so with sound off nothing
	/// is stopped and muted sources keep running.
	/// </summary>
	public static void StopSound(string soundName)
	{
		if (soundOn == 1) 
		{
			switch(soundName)
			{
				case "ButtonClick":
				{
					Instance.buttonClick.Stop();
					break;
				}
				case "PopupArrive":
				{
					Instance.popupArrive.Stop();
					break;
				}
				case "PopupDepart":
				{
					Instance.popupDepart.Stop();
					break;
				}
				case "SmallParticle":
				{
					Instance.smallParticle.Stop();
					break;
				}
				case "BigParticle":
				{
					Instance.bigParticle.Stop();
					break;
				}
				case "MiniGameWrong":
				{
					Instance.miniGameWrong.Stop();
					break;
				}
				case "MiniGameCorrect":
				{
					Instance.miniGameCorrect.Stop();
					break;
				}
				case "CharacterSelected":
				{
					Instance.characterSelected.Stop();
					break;
				}
				case "CharacterUnlockedSound":
				{
					Instance.characterUnlockedSound.Stop();
					break;
				}
				case "BadgeEarned":
				{
					Instance.badgeEarned.Stop();
					break;
				}
								case "IceOnBruiseSound":
				{
					Instance.iceOnBruiseSound.Stop();
					break;
				}
				case "CottonWoolSound":
				{
					Instance.cottonWoolSound.Stop();
					break;
				}
				case "WoundStichedSound":
				{
					Instance.woundStichedSound.Stop();
					break;
				}
				case "PlasterSound":
				{
					Instance.plasterSound.Stop();
					break;
				}
				case "SmallClockSound":
				{
					Instance.smallClockSound.Stop();
					break;
				}
				case "TissueSound":
				{
					Instance.tissueSound.Stop();
					break;
				}
				case "EyeDropsSound":
				{
					Instance.eyeDropsSound.Stop();
					break;
				}
				case "RendgenSound":
				{
					Instance.rendgenSound.Stop();
					break;
				}
				case "BoneMatchedSound":
				{
					Instance.boneMatchedSound.Stop();
					break;
				}
				case "SpraySound":
				{
					Instance.spraySound.Stop();
					break;
				}
				case "LaserSound":
				{
					Instance.laserSound.Stop();
					break;
				}
				case "CalibrateItemSound":
				{
					Instance.calibrateItemSound.Stop();
					break;
				}
				case "Music":
				{
					// At 0.03 per frame a volume of 1 reaches 0 after 34 frames: 33 steps leave
					// 0.01, and the 34th clamps to 0. Calling this again mid-fade starts a second
					// coroutine, and both lower the volume each frame.
					Instance.StartCoroutine(Instance.FadeOut(Instance.gameplayMusic, 0.03f));
					break;
				}
				default: 
				{
					Debug.Log ("Ne postoji zvuk: " + soundName);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Returns false whenever soundOn is not 1, even while a muted source is still playing. Unknown
	/// names are logged and also give false.
	/// </summary>
	public static bool IsSoundPlaying(string soundName)
	{
		if (soundOn == 1) 
		{		
			switch(soundName)
			{
				case "ButtonClick":
				{
					if(Instance.buttonClick.isPlaying)
					{
						return true;
					}
					break;
				}
				case "PopupArrive":
				{
					if(Instance.popupArrive.isPlaying)
					{
						return true;
					}
					break;
				}
				case "PopupDepart":
				{
					if(Instance.popupDepart.isPlaying)
					{
						return true;
					}
					break;
				}
				case "SmallParticle":
				{
					if(Instance.smallParticle.isPlaying)
					{
						return true;
					}
					break;
				}
				case "BigParticle":
				{
					if(Instance.bigParticle.isPlaying)
					{
						return true;
					}
					break;
				}
				case "MiniGameWrong":
				{
					if(Instance.miniGameWrong.isPlaying)
					{
						return true;
					}
					break;
				}
				case "MiniGameCorrect":
				{
					if(Instance.miniGameCorrect.isPlaying)
					{
						return true;
					}
					break;
				}
				case "CharacterSelected":
				{
					if(Instance.characterSelected.isPlaying)
					{
						return true;
					}
					break;
				}
				case "CharacterUnlockedSound":
				{
					if(Instance.characterUnlockedSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "BadgeEarned":
				{
					if(Instance.badgeEarned.isPlaying)
					{
						return true;
					}
					break;
				}
								case "IceOnBruiseSound":
				{
					if(Instance.iceOnBruiseSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "CottonWoolSound":
				{
					if(Instance.cottonWoolSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "WoundStichedSound":
				{
					if(Instance.woundStichedSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "PlasterSound":
				{
					if(Instance.plasterSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "SmallClockSound":
				{
					if(Instance.smallClockSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "TissueSound":
				{
					if(Instance.tissueSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "EyeDropsSound":
				{
					if(Instance.eyeDropsSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "RendgenSound":
				{
					if(Instance.rendgenSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "BoneMatchedSound":
				{
					if(Instance.boneMatchedSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "SpraySound":
				{
					if(Instance.spraySound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "LaserSound":
				{
					if(Instance.laserSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "CalibrateItemSound":
				{
					if(Instance.calibrateItemSound.isPlaying)
					{
						return true;
					}
					break;
				}
				case "Music":
				{
					if(Instance.gameplayMusic.isPlaying)
					{
						return true;
					}
					break;
				}
				default: 
				{
					Debug.Log ("Ne postoji zvuk: " + soundName);
					break;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Lowers the volume by volumeStep every frame, then stops the source. The volume is then set
	/// back to 1 so the next Play starts at full volume.
	/// </summary>
	IEnumerator FadeOut(AudioSource sound, float volumeStep)
	{
		// MoveTowards returns the target exactly once it is within volumeStep of it, so this
		// equality test can end. volumeStep must be positive, or the volume never reaches 0.
		while(sound.volume != 0f)
		{
			sound.volume = Mathf.MoveTowards(sound.volume, 0f, volumeStep);
			// Waits one frame per step, so the fade length depends on frame rate.
			yield return null;
		}
		sound.Stop();
		sound.volume = 1f;
	}
}
