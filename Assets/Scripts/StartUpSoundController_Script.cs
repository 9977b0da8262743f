/*
 * Sets up persistent audio for the game. On start it adds a looping music source and an effects
 * source to its object, restores saved volumes from PlayerPrefs, keeps the object across scene
 * loads, and then opens the main menu scene. Other code then calls its methods to swap the music
 * track, step or mute volumes, and play one-shot effects.
 */
using UnityEngine;

[System.Serializable] public class StartUpSoundController_Script : MonoBehaviour
{
	public AudioSource bgMusic;
	[System.NonSerialized]
	public static AudioSource buttonSound;
	
	public AudioClip bgMusic_MenuClip;
	public AudioClip bgMusic_GamePlayClip;
	public AudioClip buttonSound_Clip;
	public AudioClip fireButton_Clip;
	public AudioClip reloadClipOut_Clip;
	public AudioClip reloadClipIn_Clip;
	public AudioClip outOfAmmo_Clip;
	public AudioClip playerHit_clip;
	public AudioClip playerDeath_clip;
	public AudioClip playerWalk_clip;
	
	public virtual void  Start ()
	{
		// Stops the device screen from dimming or sleeping while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		bgMusic = (AudioSource)gameObject.AddComponent (typeof(AudioSource));
		
		bgMusic.loop = true;
		bgMusic.clip = bgMusic_MenuClip;
		bgMusic.volume = 1;
		bgMusic.Play ();
		
		buttonSound = (AudioSource)gameObject.AddComponent (typeof(AudioSource));
		
		buttonSound.clip = buttonSound_Clip;
		buttonSound.volume = 1;
		
		// Must come before loadMainMenu, so that the object and both audio sources survive the
		// scene change and the music keeps playing.
		DontDestroyOnLoad (this.gameObject);
		
		if (PlayerPrefs.HasKey ("soundOn")) {
			// The stored value is 0 or 1 from soundON/soundOFF, so it turns the saved soundVolume
			// and FXVolume levels fully off or keeps them.
			bgMusic.volume = PlayerPrefs.GetInt ("soundOn") * PlayerPrefs.GetFloat ("soundVolume", 1);
			buttonSound.volume = PlayerPrefs.GetInt ("soundOn") * PlayerPrefs.GetFloat ("FXVolume", 1);
		} else {
			// With no saved mute flag, the saved levels apply, or full volume 1 if none were
			// saved.
			bgMusic.volume = PlayerPrefs.GetFloat ("soundVolume", 1);
			buttonSound.volume = PlayerPrefs.GetFloat ("FXVolume", 1);
		}
		
		loadMainMenu ();
	}
	
	public virtual void  loadMainMenu ()
	{
		Application.LoadLevel ("mainMenuScene");
	}
	
	public virtual void  setGamePlayBGMusic ()
	{
		bgMusic.Stop ();
		bgMusic.clip = bgMusic_GamePlayClip;
		bgMusic.Play ();
	}
	
	public virtual void  setMenuBGMusic ()
	{
		bgMusic.Stop ();
		bgMusic.clip = bgMusic_MenuClip;
		bgMusic.Play ();
	}
	
	public virtual void  soundVolumeInc ()
	{
		// Steps by 0.1 only while below 1, and saves each change so the next Start restores it.
		if (bgMusic.volume < 1) {
			bgMusic.volume += 0.1f;
			PlayerPrefs.SetFloat ("soundVolume", bgMusic.volume);
		}
	}
	
	public virtual void  soundVolumeDec ()
	{
		if (bgMusic.volume > 0) {
			bgMusic.volume -= 0.1f;
			PlayerPrefs.SetFloat ("soundVolume", bgMusic.volume);
		}
	}
	
	public virtual void  FXVolumeInc ()
	{
		// Steps the same way as the music volume, but on the effects source, which every play
		// method uses.
		if (buttonSound.volume < 1) {
			buttonSound.volume += 0.1f;
			PlayerPrefs.SetFloat ("FXVolume", buttonSound.volume);
		}
	}
	
	public virtual void  FXVolumeDec ()
	{
		if (buttonSound.volume > 0) {
			buttonSound.volume -= 0.1f;
			PlayerPrefs.SetFloat ("FXVolume", buttonSound.volume);
		}
	}
	
	/// <summary>
	/// Zeroes both sources but leaves soundVolume and FXVolume saved, so soundON can bring the
	/// earlier levels back.
	/// </summary>
	public virtual void  soundOFF ()
	{
		buttonSound.volume = 0;
		bgMusic.volume = 0;
		PlayerPrefs.SetInt ("soundOn", 0);
	}
	
	public virtual void  soundON ()
	{
		buttonSound.volume = PlayerPrefs.GetFloat ("FXVolume", 1);
		bgMusic.volume = PlayerPrefs.GetFloat ("soundVolume", 1);
		PlayerPrefs.SetInt ("soundOn", 1);
	}
	
	public virtual void  playButtonSound ()
	{
		buttonSound.PlayOneShot (buttonSound_Clip);
	}
	
	public virtual void  playFireButtonSound ()
	{
		buttonSound.PlayOneShot (fireButton_Clip);
	}
	
	public virtual void  playReloadClipOutButtonSound ()
	{
		buttonSound.PlayOneShot (reloadClipOut_Clip);
	}
	
	public virtual void  playReloadClipInButtonSound ()
	{
		buttonSound.PlayOneShot (reloadClipIn_Clip);
	}
	
	public virtual void  playoOutofAmmoButtonSound ()
	{
		buttonSound.PlayOneShot (outOfAmmo_Clip);
	}
	
	public virtual void  playerHitButtonSound ()
	{
		buttonSound.PlayOneShot (playerHit_clip);
	}
	
	public virtual void  playerDeathButtonSound ()
	{
		buttonSound.PlayOneShot (playerDeath_clip);
	}
	
	public virtual void  playerWalkButtonSound ()
	{
		buttonSound.PlayOneShot (playerWalk_clip);
	}
}
