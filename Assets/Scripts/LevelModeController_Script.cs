/*
 * Lets the player pick a game mode. Each button saves "currentGameMode" (1 elimination, 2
 * sharp-shooter) and opens the level-select scene, which reads that value to choose between levels
 * 1–10 and 101–103. Escape goes back to the main menu.
 */
using UnityEngine;

public class LevelModeController_Script : MonoBehaviour {
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	public GUIStyle eliminatioButtonStyle;
	public GUIStyle sharpShooterButtonStyle;
	public GUIStyle backButtonStyle;
	public GUIStyle BGStyle;
	public static bool isFromGamePlay;
	public StartUpSoundController_Script startUpSoundController;
	
	void Start () {	
		
		startUpSoundController = (StartUpSoundController_Script) FindObjectOfType(typeof(StartUpSoundController_Script));
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			startUpSoundController.SendMessage("playButtonSound");		
			Application.LoadLevel("mainMenuScene");
		}
	}
		
	void OnGUI(){
		// Same 1024x768 design scaling as the other menus.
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
		
		if(GUI.Button(new Rect(160f,200f,150f,150f),string.Empty ,eliminatioButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");		
			Application.LoadLevel("levelsScene");
			// This write comes after LoadLevel but still happens before the level-select scene
			// starts, because the scene change takes effect after this frame.
			PlayerPrefs.SetInt("currentGameMode", 1);
		}
		if(GUI.Button(new Rect(160f,400f,150f,150f),string.Empty ,sharpShooterButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");		
			Application.LoadLevel("levelsScene");
			PlayerPrefs.SetInt("currentGameMode", 2);
		}
		
		GUI.matrix = svMat; // restore matrix
		
	}
}
