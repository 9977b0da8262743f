/*
 * Start finds the sound controller, updates the best sharp-shooter kills and makes sure at least
 * one level is unlocked. OnGUI then draws one button per level, at positions taken from rectArray.
 * An unlocked button saves the chosen level and goes through the loading scene, a locked one only
 * plays a click, and Back or Escape returns to the main menu.
 */
using UnityEngine;

/// <summary>
/// Level select for levels 1–10, or 101–103 when "currentGameMode" is 2 (sharp-shooter). Button i is
/// unlocked while i &lt; "unlockedLevelsCounter".
/// </summary>
public class LevelController_Script : MonoBehaviour {
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	public GUIStyle unlockedlevelButtonStyle;
	public GUIStyle lockedlevelButtonStyle;
	public GUIStyle backButtonStyle;
	public GUIStyle BGStyle;
	public static bool isFromGamePlay;
	public StartUpSoundController_Script startUpSoundController;

	public Vector2 scrollPosition = Vector2.zero; // Scroll position
	public int iRow;
	/// <summary>
	/// Button positions in the 1024x768 layout; it needs at least as many entries as levels drawn
	/// (10), or the loop indexes past its end.
	/// </summary>
	public Vector2[] rectArray;

	void Start() 
	{
		startUpSoundController = (StartUpSoundController_Script) FindObjectOfType(typeof(StartUpSoundController_Script));
		maximumKillsCheck();
		// A first run creates the key with 1, so only the first button is unlocked.
		if(PlayerPrefs.HasKey ("unlockedLevelsCounter"))
			print("Do Nothing");
		else
			PlayerPrefs.SetInt ("unlockedLevelsCounter", 1);
	}
	
	void Update () 
	{
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			startUpSoundController.SendMessage("playButtonSound");		
			Application.LoadLevel("mainMenuScene");
		}
	}
		
	void OnGUI(){
		// An int divided by a float gives a fractional scale: 2048x1536 gives 2 on both axes,
		// while 1280x720 gives 1.25 by 0.9375, which stretches the layout.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = skin;
		GUI.skin.button.fontSize = 30;
		GUI.skin.label.fontSize = 30;
		
		GUI.Box (new Rect(0f,0f,originalWidth,originalHeight),string.Empty ,BGStyle);
		
		int levelsCount = 10;
		int firstLevel = 1;
		if(PlayerPrefs.GetInt ("currentGameMode") == 2)
		{
			levelsCount = 3;
			firstLevel = 101;
		}
		for(iRow = 0;iRow < levelsCount;iRow ++)
		{
			// The same counter gates both modes, so in sharp-shooter mode it also unlocks the
			// buttons for 101–103; the label shows iRow + 1 in either mode.
			if(iRow < PlayerPrefs.GetInt ("unlockedLevelsCounter"))
			{
				if(GUI.Button(new Rect(rectArray[iRow].x,rectArray[iRow].y,83f,80f),(iRow+1).ToString() ,unlockedlevelButtonStyle))
				{	
						startUpSoundController.SendMessage("playButtonSound");
						Application.LoadLevel("loadingScene");
						// Button index 0–9 becomes level 1–10, or 0–2 becomes 101–103, which the loading
						// scene reads.
						PlayerPrefs.SetInt ("currentLevel", (iRow + firstLevel));					
				}
			}
			else
			{
				if(GUI.Button(new Rect(rectArray[iRow].x,rectArray[iRow].y,83f,80f),string.Empty ,lockedlevelButtonStyle))
				{	
						startUpSoundController.SendMessage("playButtonSound");									
				}	
			}
		}

		if(GUI.Button(new Rect(10f,715f,168f,49f),string.Empty ,backButtonStyle))
		{	
				startUpSoundController.SendMessage("playButtonSound");
				Application.LoadLevel("mainMenuScene");									
		}
		GUI.matrix = svMat; // restore matrix
		
	}
	
	/// <summary>
	/// For each of levels 101–103, raises the saved best to the last run's kills when those are
	/// higher, so a best of 7 and a last run of 12 gives 12. A missing best is created as 0 without
	/// any comparison, so that run's kills count only from the next call.
	/// </summary>
	public void maximumKillsCheck()
	{
		if(PlayerPrefs.HasKey ("maxlevel101Kills"))
		{
			if(PlayerPrefs.GetInt ("maxlevel101Kills") < PlayerPrefs.GetInt ("currentlevel101Kills"))
				PlayerPrefs.SetInt ("maxlevel101Kills", PlayerPrefs.GetInt ("currentlevel101Kills"));
		}else
		{
			PlayerPrefs.SetInt ("maxlevel101Kills", 0);
		}
		if(PlayerPrefs.HasKey ("maxlevel102Kills"))
		{
			if(PlayerPrefs.GetInt ("maxlevel102Kills") < PlayerPrefs.GetInt ("currentlevel102Kills"))
				PlayerPrefs.SetInt ("maxlevel102Kills", PlayerPrefs.GetInt ("currentlevel102Kills"));
		}else
		{
			PlayerPrefs.SetInt ("maxlevel102Kills", 0);
		}
		if(PlayerPrefs.HasKey ("maxlevel103Kills"))
		{
			if(PlayerPrefs.GetInt ("maxlevel103Kills") < PlayerPrefs.GetInt ("currentlevel103Kills"))
				PlayerPrefs.SetInt ("maxlevel103Kills", PlayerPrefs.GetInt ("currentlevel103Kills"));
		}else
		{
			PlayerPrefs.SetInt ("maxlevel103Kills", 0);
		}
	}
}
