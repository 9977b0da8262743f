/*
 * Runs the in-game pause menu with immediate-mode GUI, laid out on a 1024 by 768 canvas scaled to
 * the screen. Escape or the on-screen pause button sets the static paused flag, which other
 * scripts read. While the flag is set, OnGUI freezes game time, draws the menu and acts on each
 * button in the same frame it is pressed. Resume, restart and main menu each restore normal time
 * before leaving the paused state or loading a scene.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseController_Script : MonoBehaviour
{
	private float originalWidth = 1024f;

	private float originalHeight = 768f;

	private Vector3 scale;

	public GUISkin skin;

	/// <summary>
	/// Static so every script can read it; Start clears it because static values outlive scene
	/// loads.
	/// </summary>
	[NonSerialized]
	public static bool paused;

	public bool resumed;

	public bool restarted;

	public bool called_mainMenu;

	public StartUpSoundController_Script startUpSoundController;

	public GUIStyle pauseButtonStyle;

	public GUIStyle bgLayerStyle;

	public GUIStyle bglableStyle;

	public GUIStyle resumeButtonSyle;

	public GUIStyle replayGamesButtonSyle;

	public GUIStyle mainMenuButtonSyle;

	public GameObject steerLeftGO;

	public GameObject steerRightGO;

	public virtual void Start()
	{
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		paused = false;
		Time.timeScale = 1f;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			startUpSoundController.SendMessage("playButtonSound");
			paused = true;
		}
	}

	public virtual void OnGUI()
	{
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 matrix = GUI.matrix;
		GUI.skin = skin;
		// Scales the fixed 1024 by 768 layout to the real screen; for example, on a 2048 by 1536
		// screen every rect doubles.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.button.fontSize = 20;
		if (paused)
		{
			// Set on every frame while paused, so time stays frozen until a button restores it.
			Time.timeScale = 0f;
			GUI.Box(new Rect(0f, 0f, originalWidth, originalHeight), string.Empty, bgLayerStyle);
			GUI.Box(new Rect(0f, 80f, 512f, 53f), string.Empty, bglableStyle);
			if (GUI.Button(new Rect(430f, 300f, 182f, 49f), string.Empty, resumeButtonSyle))
			{
				resumed = true;
			}
			if (GUI.Button(new Rect(425f, 375f, 182f, 49f), string.Empty, replayGamesButtonSyle))
			{
				restarted = true;
			}
			if (GUI.Button(new Rect(450f, 450f, 182f, 49f), string.Empty, mainMenuButtonSyle))
			{
				called_mainMenu = true;
			}
			if (resumed)
			{
				startUpSoundController.SendMessage("playButtonSound");
				Time.timeScale = 1f;
				resumed = false;
				paused = false;
			}
			if (restarted)
			{
				startUpSoundController.SendMessage("playButtonSound");
				Time.timeScale = 1f;
				Application.LoadLevel("loadingScene");
				restarted = false;
			}
			if (called_mainMenu)
			{
				MainMenuController_Script.isFromGamePlay = true;
				startUpSoundController.SendMessage("playButtonSound");
				Time.timeScale = 1f;
				Application.LoadLevel("mainMenuScene");
				called_mainMenu = false;
				paused = false;
			}
		}
		else if (GUI.Button(new Rect(955f, 100f, 68f, 56f), string.Empty, pauseButtonStyle))
		{
			// Starts the ads service and shows an interstitial ad before pausing.
			HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			HZInterstitialAd.show(string.Empty);
			startUpSoundController.SendMessage("playButtonSound");
			paused = true;
		}
		GUI.matrix = matrix;
	}
}
