/*
 * Runs the settings screen, with music and sound effect volume bars on a 1024 by 768 canvas scaled
 * to the screen. Start loads both bar widths from PlayerPrefs. Each plus or minus button steps its
 * bar by 15 pixels, saves the new width and sends the matching volume message to the sound
 * controller. The back button returns to the main menu scene.
 */
using System;
using UnityEngine;

[Serializable]
public class settingSoundVolumeController_Script : MonoBehaviour
{
	private float originalWidth = 1024f;

	private float originalHeight = 768f;

	private Vector3 scale;

	public GUISkin skin;

	public StartUpSoundController_Script startUpSoundController;

	public Texture progressBarTexture;

	public Texture progressBarBGTexture;

	/// <summary>
	/// Bar width runs from 0 to 150 in steps of 15, which gives each bar ten steps.
	/// </summary>
	public int progressBarWidth_Sound = 150;

	public int progressBarWidth_FX = 150;

	public GUIStyle bgLayerStyle;

	public GUIStyle plusButtonStyle;

	public GUIStyle minusButtonStyle;

	public GUIStyle musicLabelStyle;

	public GUIStyle fxLabelStyle;

	public GUIStyle backButtonStyle;

	public virtual void Start()
	{
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		// The saved bars, empty while the sound is off, as the volumes are.
		progressBarWidth_Sound = PlayerPrefs.GetInt("progressBarWidth_Sound", progressBarWidth_Sound) * PlayerPrefs.GetInt("soundOn", 1);
		progressBarWidth_FX = PlayerPrefs.GetInt("progressBarWidth_FX", progressBarWidth_FX) * PlayerPrefs.GetInt("soundOn", 1);
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 matrix = GUI.matrix;
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		GUI.Box(new Rect(0f, 0f, originalWidth, originalHeight), string.Empty, bgLayerStyle);
		GUI.DrawTexture(new Rect(570f, 495f, 150f, 27f), progressBarBGTexture);
		// The fill is drawn over the 150 wide background, so its width shows the level directly.
		GUI.DrawTexture(new Rect(570f, 495f, progressBarWidth_Sound, 27f), progressBarTexture);
		if (GUI.Button(new Rect(715f, 480f, 55f, 54f), string.Empty, plusButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			soundProgressInc();
			// Saved on every press so the bar shows the same level when the screen reopens.
			PlayerPrefs.SetInt("progressBarWidth_Sound", progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeInc");
		}
		if (GUI.Button(new Rect(520f, 480f, 55f, 54f), string.Empty, minusButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			soundProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_Sound", progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeDec");
		}
		GUI.DrawTexture(new Rect(570f, 555f, 150f, 27f), progressBarBGTexture);
		GUI.DrawTexture(new Rect(570f, 555f, progressBarWidth_FX, 27f), progressBarTexture);
		if (GUI.Button(new Rect(715f, 540f, 55f, 54f), string.Empty, plusButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			FXProgressInc();
			PlayerPrefs.SetInt("progressBarWidth_FX", progressBarWidth_FX);
			startUpSoundController.SendMessage("FXVolumeInc");
		}
		if (GUI.Button(new Rect(520f, 540f, 55f, 54f), string.Empty, minusButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			FXProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_FX", progressBarWidth_FX);
			startUpSoundController.SendMessage("FXVolumeDec");
		}
		GUI.Label(new Rect(610f, 475f, 200f, 200f), "MUSIC", musicLabelStyle);
		GUI.Label(new Rect(590f, 535f, 200f, 200f), "SOUNDS FX", fxLabelStyle);
		if (GUI.Button(new Rect(20f, 650f, 69f, 51f), string.Empty, backButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			// Leaves for the main menu; Start reads the saved widths again the next time this
			// screen opens.
			Application.LoadLevel("mainMenuScene");
		}
		GUI.matrix = matrix;
	}

	public virtual void soundProgressInc()
	{
		// Checked before stepping: at 150 a press does nothing, and from 135 it goes to 150.
		if (progressBarWidth_Sound < 150)
		{
			progressBarWidth_Sound += 15;
		}
	}

	public virtual void soundProgressDec()
	{
		// At 0 a press does nothing; otherwise the width steps down 150, 135 and so on to 0.
		if (progressBarWidth_Sound > 0)
		{
			progressBarWidth_Sound -= 15;
		}
	}

	public virtual void FXProgressInc()
	{
		if (progressBarWidth_FX < 150)
		{
			progressBarWidth_FX += 15;
		}
	}

	public virtual void FXProgressDec()
	{
		if (progressBarWidth_FX > 0)
		{
			progressBarWidth_FX -= 15;
		}
	}
}
