/*
 * Runs one elimination level. Start sizes the static enemyCounter from the saved "currentLevel",
 * and each frame Update checks for a win or loss, then calls setEnemyPacksToCome, which switches
 * on more enemy packs as the counter falls. This file only sets and reads the counter; it never
 * lowers it. A win or loss writes "missionFailed" and loads the game-over scene, which picks its
 * layout from that value.
 */
using UnityEngine;

public class GamePlayController_Script : MonoBehaviour {
	
	/// <summary>
	/// Public and static, so it can be reached without a reference to this component; the 10 here
	/// is replaced in Start.
	/// </summary>
	public static int enemyCounter = 10;
	public GameObject centerCollider;
	
	public GameObject enemyPack02;
	public GameObject enemyPack03;
	public GameObject enemyPack04;
	public GameObject enemyPack05;
	public GameObject enemyPack06;
	public GameObject enemyPack07;
	public GameObject enemyPack08;
	public GameObject enemyPack09;
	public GameObject enemyPack10;
	public GameObject enemyPack11;
	
	public StartUpSoundController_Script startUpSoundController;
	
	// Use this for initialization
	void Start () {
		
		// Level 1, or a missing key (read as 0), starts with 10 enemies; level n above 1 starts
		// with 10 + 2n, so level 3 gives 16 and level 10 gives 30.
		if(PlayerPrefs.GetInt ("currentLevel") <= 1)
		enemyCounter = 10;
		else
		enemyCounter = 10 + (PlayerPrefs.GetInt ("currentLevel") * 2);
		
		startUpSoundController = (StartUpSoundController_Script) FindObjectOfType(typeof(StartUpSoundController_Script));
		
	}
	
	// Update is called once per frame
	void Update () {
		// A level won in this frame is not also failed, even when the last bullet killed the last enemy.
		if(enemyCounter < 1)
		{
			// Lets the game-over scene switch back to menu music. LoadLevel does not end this
			// method, and the scene change takes effect after this frame, so the "missionFailed"
			// write below still happens first.
			MainMenuController_Script.isFromGamePlay = true;
			Application.LoadLevel("gameOverScene");
			PlayerPrefs.SetInt ("missionFailed",0);
		}
		else if(PlayerController_Script.playerHealtBarWidht < 1 || PlayerController_Script.zeroAmmo)
		{
			MainMenuController_Script.isFromGamePlay = true;
			Application.LoadLevel("gameOverScene");
			PlayerPrefs.SetInt ("missionFailed",1);
			// The death sound plays only for lost health; running out of ammo fails the level
			// silently.
			if (PlayerController_Script.playerHealtBarWidht < 1)
				startUpSoundController.SendMessage("playerDeathButtonSound");
		}
		
		// Runs every frame, including the frame a win or loss is found.
		setEnemyPacksToCome();
	
	}
	
	/// <summary>
	/// For levels 1–10, activates packs 02 up to pack (level + 1) as enemyCounter drops below fixed
	/// thresholds, and the first pack also turns off centerCollider. The checks repeat each call,
	/// so a pack already shown is set active again every frame. Any other level, such as 101–103,
	/// activates nothing.
	/// </summary>
	public void setEnemyPacksToCome()
	{
		
		int currentLevel  = PlayerPrefs.GetInt ("currentLevel");
		if(currentLevel == 1 )
		{
			
			// Level 1 starts at 10, so pack 02 arrives once five enemies are down (5 left).
			if(enemyCounter < 6)
			{
				enemyPack02.SetActive(true);
				centerCollider.SetActive(false);
			}
		}
		
		else if(currentLevel == 2 )
		{			
			if(enemyCounter < 10)
			{
				enemyPack02.SetActive(true);
				centerCollider.SetActive(false);
			}
			if(enemyCounter < 5)
			enemyPack03.SetActive(true);

		}
		
		else if(currentLevel == 3 )
		{
			// Level 3 starts at 16: pack 02 comes at 11 left, pack 03 at 6 and pack 04 at 2.
			if(enemyCounter < 12)
			{
				enemyPack02.SetActive(true);
				centerCollider.SetActive(false);
			}
			if(enemyCounter < 7)
			enemyPack03.SetActive(true);
			if(enemyCounter < 3)
			enemyPack04.SetActive(true);
			
		}
		
		else if(currentLevel == 4 )
		{
			if(enemyCounter < 14)
			{
				enemyPack02.SetActive(true);
				centerCollider.SetActive(false);
			}
			if(enemyCounter < 9)
			enemyPack03.SetActive(true);
			if(enemyCounter < 5)
			enemyPack04.SetActive(true);
			if(enemyCounter < 3)
			enemyPack05.SetActive(true);
		}
		else if(currentLevel == 5 )
		{
			if(enemyCounter < 16)
			{
				enemyPack02.SetActive(true);
				centerCollider.SetActive(false);
			}
			if(enemyCounter < 11)
			enemyPack03.SetActive(true);
			if(enemyCounter < 7)
			enemyPack04.SetActive(true);
			if(enemyCounter < 5)
			enemyPack05.SetActive(true);
			if(enemyCounter < 3)
			enemyPack06.SetActive(true);
		}
		else if(currentLevel == 6 )
		{
			if(enemyCounter < 18)
			{
				enemyPack02.SetActive(true);
				centerCollider.SetActive(false);
			}
			if(enemyCounter < 13)
			enemyPack03.SetActive(true);
			if(enemyCounter < 9)
			enemyPack04.SetActive(true);
			if(enemyCounter < 7)
			enemyPack05.SetActive(true);
			if(enemyCounter < 5)
			enemyPack06.SetActive(true);
			if(enemyCounter < 3)
			enemyPack07.SetActive(true);
		}
		else if(currentLevel == 7 )
		{
			if(enemyCounter < 20)
			{
				enemyPack02.SetActive(true);
				centerCollider.SetActive(false);
			}
			if(enemyCounter < 15)
			enemyPack03.SetActive(true);
			if(enemyCounter < 11)
			enemyPack04.SetActive(true);
			if(enemyCounter < 9)
			enemyPack05.SetActive(true);
			if(enemyCounter < 7)
			enemyPack06.SetActive(true);
			if(enemyCounter < 5)
			enemyPack07.SetActive(true);
			if(enemyCounter < 3)
			enemyPack08.SetActive(true);
		}
		else if(currentLevel == 8 )
		{
			if(enemyCounter < 22)
			{
				enemyPack02.SetActive(true);
				centerCollider.SetActive(false);
			}
			if(enemyCounter < 17)
			enemyPack03.SetActive(true);
			if(enemyCounter < 13)
			enemyPack04.SetActive(true);
			if(enemyCounter < 11)
			enemyPack05.SetActive(true);
			if(enemyCounter < 9)
			enemyPack06.SetActive(true);
			if(enemyCounter < 7)
			enemyPack07.SetActive(true);
			if(enemyCounter < 5)
			enemyPack08.SetActive(true);
			if(enemyCounter < 3)
			enemyPack09.SetActive(true);
		}
		else if(currentLevel == 9 )
		{
			if(enemyCounter < 24)
			{
				enemyPack02.SetActive(true);
				centerCollider.SetActive(false);
			}
			if(enemyCounter < 19)
			enemyPack03.SetActive(true);
			if(enemyCounter < 15)
			enemyPack04.SetActive(true);
			if(enemyCounter < 13)
			enemyPack05.SetActive(true);
			if(enemyCounter < 11)
			enemyPack06.SetActive(true);
			if(enemyCounter < 9)
			enemyPack07.SetActive(true);
			if(enemyCounter < 7)
			enemyPack08.SetActive(true);
			if(enemyCounter < 5)
			enemyPack09.SetActive(true);
			if(enemyCounter < 3)
			enemyPack10.SetActive(true);
		}
		else if(currentLevel == 10 )
		{
			// For levels 2–10 the first threshold is 6 + 2n (26 here, four below the start of 30),
			// and the last is always 3, so the final pack comes with two enemies left.
			if(enemyCounter < 26)
			{
				enemyPack02.SetActive(true);
				centerCollider.SetActive(false);
			}
			if(enemyCounter < 21)
			enemyPack03.SetActive(true);
			if(enemyCounter < 17)
			enemyPack04.SetActive(true);
			if(enemyCounter < 15)
			enemyPack05.SetActive(true);
			if(enemyCounter < 13)
			enemyPack06.SetActive(true);
			if(enemyCounter < 11)
			enemyPack07.SetActive(true);
			if(enemyCounter < 9)
			enemyPack08.SetActive(true);
			if(enemyCounter < 7)
			enemyPack09.SetActive(true);
			if(enemyCounter < 5)
			enemyPack10.SetActive(true);
			if(enemyCounter < 3)
			enemyPack11.SetActive(true);
		}
	}
}
