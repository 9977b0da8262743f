/*
 * Start switches back to menu music once after gameplay and restores the sound toggle from
 * "soundOn". OnGUI draws the menu, where each button either loads a scene or opens an external
 * page, and the toggle passes changes on to the sound controller. Escape quits the application.
 */
using UnityEngine;

/// <summary>
/// Main menu with play, settings, sound, store, social and rating buttons. isFromGamePlay is shared as a static flag
/// by the gameplay and game-over scripts.
/// </summary>
public class MainMenuController_Script : MonoBehaviour {
	
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	public GUIStyle playButtonStyle;
	public GUIStyle moreGamesButtonStyle;
	public GUIStyle fbButtonStyle;
	public GUIStyle rateButtonStyle;
	public GUIStyle settingsButtonStyle;
	public GUIStyle soundToggleStyle;
	public GUIStyle BGStyle;
	public GUIStyle logStyle;
	private bool soundValue = true;
	private bool soundValueTemp = true;
	/// <summary>
	/// The gameplay scripts set this before loading game over; the next menu scene to start with it
	/// set changes the music and clears it, so the switch happens only once.
	/// </summary>
	public static bool isFromGamePlay;
	public StartUpSoundController_Script startUpSoundController;
	
	void Start () {
		
		startUpSoundController = (StartUpSoundController_Script) FindObjectOfType(typeof(StartUpSoundController_Script));
		
		if(isFromGamePlay == true){
			startUpSoundController.SendMessage("setMenuBGMusic");
			isFromGamePlay = false;
		}
		
		// Only a stored 1 means on; any other stored value means off, and a missing key leaves
		// sound on.
		if(PlayerPrefs.HasKey ("soundOn"))
		{
			if(PlayerPrefs.GetInt ("soundOn") == 1)
			{
				soundValue = true;
				soundValueTemp = true;
			}
			else
			{
				soundValue = false;
				soundValueTemp = false;
			}
		}
		else
		{
			soundValue = true;
			soundValueTemp = true;
		}
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Quits outright, unlike the other menus, where Escape goes back one scene.
			Application.Quit();
		}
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
		
		GUI.Box(new Rect(40f,80f,512f,122f),string.Empty,logStyle);
		
		// Play leads to the mode-select scene, not straight to the levels.
		if(GUI.Button(new Rect(0f,303f,203f,57f),string.Empty,playButtonStyle)){
			Application.LoadLevel("levelModeScene");
			startUpSoundController.SendMessage("playButtonSound");
		}
		if(GUI.Button(new Rect(30f,400f,168f,54f),string.Empty,moreGamesButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			Application.OpenURL("https://play.google.com/store/search?q=elmeragamesstudio&hl=en");
		}
		if(GUI.Button(new Rect(30f,680f,60f,60f),string.Empty,fbButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			Application.OpenURL("https://www.facebook.com/ElmeRaGamesStudio");
		}
		if(GUI.Button(new Rect(30f,480f,168f,54f),string.Empty,rateButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.elmera.frontline.soldier.combat&hl=en");
		}
		if(GUI.Button(new Rect(30f,560f,168f,54f),string.Empty,settingsButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("settingsScene");
		}
		// A change of the toggle turns all sound off or on through the sound controller, which saves it.
		soundValue = GUI.Toggle(new Rect(110f,680f,60f,60f),soundValue,string.Empty,soundToggleStyle);
		// soundValueTemp keeps the last state sent, so a message goes out only when the toggle
		// changes, not on every OnGUI call, which can run several times per frame.
		if(soundValue != soundValueTemp)
		{
			if(soundValue)
			startUpSoundController.SendMessage("soundON");
			else
			startUpSoundController.SendMessage("soundOFF");
			soundValueTemp = soundValue;
		}
		
		
		GUI.matrix = svMat; // restore matrix
		
	}
}
