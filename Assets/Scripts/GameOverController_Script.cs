using UnityEngine;

/// <summary>
/// Game-over screen. The "missionFailed" flag picks the layout: 0 shows the success banner and the
/// next-level button, and 1 shows the failure banner. Any other value shows neither; the 3 written by
/// sharp-shooter mode shows the kills instead.
/// </summary>
public class GameOverController_Script : MonoBehaviour {
	
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	public GUIStyle restartLevelButtonStyle;
	public GUIStyle nextLevelButtonStyle;
	public GUIStyle menuButtonStyle;
	public GUIStyle BGStyle;
	public Texture missionSuccededTexture;
	public Texture missionFailedTexture;

	public StartUpSoundController_Script startUpSoundController;
	private int playerKillsToShow;
	
	void Start () {

		startUpSoundController = (StartUpSoundController_Script) FindObjectOfType(typeof(StartUpSoundController_Script));
		
		// isFromGamePlay is a static flag set by the gameplay scripts. It switches the music back
		// to the menu track once, then clears itself.
		if(MainMenuController_Script.isFromGamePlay == true){
			startUpSoundController.SendMessage("setMenuBGMusic");
			MainMenuController_Script.isFromGamePlay = false;
		}
		// Only the sharp-shooter levels 101–103 have a saved kill count. For any other level
		// playerKillsToShow stays 0.
		int currentLevelKey  = PlayerPrefs.GetInt ("currentLevel");
		if(currentLevelKey == 101 )
		playerKillsToShow = PlayerPrefs.GetInt("currentlevel101Kills");
		else if(currentLevelKey == 102 )
		playerKillsToShow = PlayerPrefs.GetInt("currentlevel102Kills");
		else if(currentLevelKey == 103 )
		playerKillsToShow = PlayerPrefs.GetInt("currentlevel103Kills");

	}
	
	void Update () {
		print("unlockCounter :::::::::::: " + PlayerPrefs.GetInt ("unlockedLevelsCounter"));
	}
		
	void OnGUI(){
		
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
		//on exit pop up restart, next level, main menu
		if(GUI.Button(new Rect(425f,375f,182f,49f),string.Empty,restartLevelButtonStyle)){
			Application.LoadLevel("loadingScene");
				MainMenuController_Script.isFromGamePlay = true;
				startUpSoundController.SendMessage("playButtonSound");
		}
		
		if(GUI.Button(new Rect(450f,450f,182f,49f),string.Empty,menuButtonStyle)){
				Application.LoadLevel("mainMenuScene");
				startUpSoundController.SendMessage("playButtonSound");
		}
		
		if(PlayerPrefs.GetInt ("missionFailed") == 0)
		{
			//calculate to assign unlock one level on this critertia
			if(PlayerPrefs.GetInt ("unlockedLevelsCounter") <= PlayerPrefs.GetInt ("currentLevel"))
			PlayerPrefs.SetInt ("unlockedLevelsCounter", (PlayerPrefs.GetInt ("unlockedLevelsCounter") + 1));
			
			if(GUI.Button(new Rect(450f,300f,182f,49f),string.Empty,nextLevelButtonStyle)){
				PlayerPrefs.SetInt ("currentLevel", PlayerPrefs.GetInt ("currentLevel") + 1);
				Application.LoadLevel("loadingScene");
				startUpSoundController.SendMessage("playButtonSound");
			}
			
			GUI.DrawTexture(new Rect(0f,80f,512f,53f),missionSuccededTexture);
		}
		if(PlayerPrefs.GetInt ("missionFailed") == 1)
		GUI.DrawTexture(new Rect(0f,80f,512f,53f),missionFailedTexture);
		if(PlayerPrefs.GetInt ("missionFailed") == 3)
		GUI.Label(new Rect(450f,200f,200f,200f),"Kills  " + playerKillsToShow);
		
		GUI.matrix = svMat; // restore matrix
	}
}
