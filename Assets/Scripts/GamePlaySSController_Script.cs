/*
 * Runs a sharp-shooter level as endless waves of five. Whenever enemyCounter falls below 1, a new
 * enemy pack is spawned at enemyPackLocation and the counter goes back to 5, while OnGUI shows
 * killsCounter. Lost health or zero ammo ends the run: the kills are saved under the level's own
 * key and the game-over scene loads with "missionFailed" set to 3.
 */
using UnityEngine;

public class GamePlaySSController_Script : MonoBehaviour {
	
	public static int enemyCounter = 5;
	public static int killsCounter;
	
	public GameObject centerCollider;
	public GameObject enemyPackLocation;
	public GameObject enemyPackToLoad;
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	
	public GUISkin skin;
	public StartUpSoundController_Script startUpSoundController;
	public GUIStyle labelStyle;
	
	void Start () {
		
		startUpSoundController = (StartUpSoundController_Script) FindObjectOfType(typeof(StartUpSoundController_Script));
		
		// Both statics are reset here because static values outlive a scene load.
		enemyCounter = 5;
		killsCounter = 0;
		
	}
	
	void Update () {
		
		if(PlayerController_Script.playerHealtBarWidht < 1 || PlayerController_Script.zeroAmmo)
		{
			if (PlayerController_Script.playerHealtBarWidht < 1)
				startUpSoundController.SendMessage("playerDeathButtonSound");
			
			// Only levels 101–103 store kills; the level-select scene later folds these into the
			// best scores.
			int currentLevelKey  = PlayerPrefs.GetInt ("currentLevel");
			if(currentLevelKey == 101 )
			PlayerPrefs.SetInt("currentlevel101Kills", killsCounter);
			else if(currentLevelKey == 102 )
			PlayerPrefs.SetInt("currentlevel102Kills",killsCounter);
			else if(currentLevelKey == 103 )
			PlayerPrefs.SetInt("currentlevel103Kills", killsCounter);
			
			MainMenuController_Script.isFromGamePlay = true;
			Application.LoadLevel("gameOverScene");
			PlayerPrefs.SetInt ("missionFailed",3);
		}
		if(enemyCounter < 1)
		{
			centerCollider.SetActive(false);
			// Each wave is a new instance; this code does not destroy earlier ones.
			Instantiate(enemyPackToLoad,enemyPackLocation.transform.position,enemyPackLocation.transform.rotation);

			enemyCounter = 5;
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
		
		GUI.Label(new Rect(350f,100f, 200f,200f),"Kills  " + killsCounter,labelStyle);
		GUI.matrix = svMat; // restore matrix
		
	}
}
