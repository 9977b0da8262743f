/*
 * Picks the gameplay scene for the saved "currentLevel" and loads it asynchronously, with the
 * coroutine waiting until the load completes.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {
	
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	private string loadLevel;
	
	IEnumerator Start() {
		
		// Elimination levels share three scenes in turn: 1, 4 and 7 use the first, 2, 5 and 8 the
		// second, and 3, 6, 9 and 10 the third. The difference between levels then comes from the
		// per-level enemy counts in GamePlayController_Script.
		if(PlayerPrefs.GetInt ("currentLevel") == 1 || PlayerPrefs.GetInt ("currentLevel") == 4 || PlayerPrefs.GetInt ("currentLevel") == 7)
		loadLevel = "gamePlayEliminationScene01";
		if(PlayerPrefs.GetInt ("currentLevel") == 2 || PlayerPrefs.GetInt ("currentLevel") == 5 || PlayerPrefs.GetInt ("currentLevel") == 8)
		loadLevel = "gamePlayEliminationScene02";
		if(PlayerPrefs.GetInt ("currentLevel") == 3 || PlayerPrefs.GetInt ("currentLevel") == 6 || PlayerPrefs.GetInt ("currentLevel") == 9 || PlayerPrefs.GetInt ("currentLevel") == 10)
		loadLevel = "gamePlayEliminationScene03";
		
		if(PlayerPrefs.GetInt ("currentLevel") == 101)
		loadLevel = "gamePlaySShooterScene01";
		
		if(PlayerPrefs.GetInt ("currentLevel") == 102)
		loadLevel = "gamePlaySShooterScene02";
		
		if(PlayerPrefs.GetInt ("currentLevel") == 103)
		loadLevel = "gamePlaySShooterScene03";
		
		AsyncOperation async = Application.LoadLevelAsync(loadLevel);
		yield return async;
		
	}
}
