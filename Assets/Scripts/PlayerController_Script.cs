/*
 * Drives the player's rifle on touch screens: fire and reload buttons, hit effects, ammo counts,
 * the health bar, zoom and damage feedback. Ammo and health live in static fields so pickups and
 * other scripts can change them, and Start resets them for each new round. A fire touch calls
 * fireBullet, which only arms a flag; later in that same Update, a raycast from the main camera
 * spawns the impact effect on whatever it hits. Reloading runs as a coroutine that moves the ammo
 * at once and then blocks firing until its waits end.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerController_Script : MonoBehaviour
{
	private float originalWidth = 1024f;

	private float originalHeight = 768f;

	private Vector3 scale;

	public GUISkin skin;

	public GUITexture fireBtnTexture_Normal;

	public Texture2D[] fireBtnTextures;

	public GUITexture reloadBtnTexture_Normal;

	public Texture2D[] reloadBtnTextures;

	public GameObject metalPrefab;

	public GameObject groundPrefab;

	public GameObject glassPrefab;

	public GameObject enemyPrefab;

	public GameObject gun_Magzine;

	public GameObject magzine_Holder;

	public GameObject muzzleFlashPrefab;

	public GameObject muzzleSmokePrefab;

	public GameObject muzzleSpot;

	private RaycastHit hit;

	private bool displayHitPrefab = false;

	public bool isReloading = false;

	private bool isFiring = false;

	public bool isMoving = false;

	/// <summary>
	/// Earliest time the next shot may fire; with fireRate 0.2 this allows at most five shots a
	/// second.
	/// </summary>
	private float nextFire = 0.01f;

	private float fireRate = 0.2f;

	private int maxBulletsPerMagzine = 30;

	public Texture healthBarBGTexture1;

	public Texture healthBarBGTexture2;

	public Texture bulletsBG;

	public GameObject playerPointer;

	public GUIStyle zoomButtonStyle;

	public StartUpSoundController_Script startUpSoundController;

	public TouchLook cameraController;

	[NonSerialized]
	public static int currentMagzine_bulletsCount = 30;

	[NonSerialized]
	public static int totalBullets = 90;

	[NonSerialized]
	public static int playerHealtBarWidht = 300;

	[NonSerialized]
	public static bool zeroAmmo = false;

	private int zoomCounter = 0;

	private int shakeCounter = 1;

	[NonSerialized]
	public static bool shakeOnlyOnce = true;

	public GUIStyle labelStyle;

	public virtual void Start()
	{
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		cameraController = (TouchLook)FindObjectOfType(typeof(TouchLook));
		startUpSoundController.SendMessage("setGamePlayBGMusic");
		displayHitPrefab = false;
		isReloading = false;
		isFiring = false;
		isMoving = false;
		// Static values keep their state across scene loads, so each round must reset them here.
		currentMagzine_bulletsCount = maxBulletsPerMagzine;
		totalBullets = 90;
		playerHealtBarWidht = 300;
		zeroAmmo = false;
		zoomCounter = 0;
		shakeCounter = 1;
		shakeOnlyOnce = true;
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				if (touches[i].phase == TouchPhase.Began)
				{
					// A touch fires only on the frame it begins, so holding the button does not
					// keep firing.
					if (fireBtnTexture_Normal.HitTest(touches[i].position))
					{
						fireBtnTexture_Normal.texture = fireBtnTextures[1];
						if (!isReloading)
						{
							fireBullet();
						}
					}
				}
				else
				{
					// Reload reacts to a held touch; the isReloading check stops a second
					// coroutine from starting while one is running.
					if (touches[i].phase == TouchPhase.Stationary)
					{
						if (reloadBtnTexture_Normal.HitTest(touches[i].position))
						{
							reloadBtnTexture_Normal.texture = reloadBtnTextures[1];
							if (!isReloading)
							{
								StartCoroutine(reloadGun());
							}
						}
					}
					if (touches[i].phase == TouchPhase.Ended)
					{
						fireBtnTexture_Normal.texture = fireBtnTextures[0];
						reloadBtnTexture_Normal.texture = reloadBtnTextures[0];
					}
				}
			}
		}
		// The ray is cast every frame, but effects spawn only when a shot was fired this frame.
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit))
		{
			Vector3 point = hit.point;
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			if (displayHitPrefab)
			{
				if (hit.transform.tag == "Metal")
				{
					GameObject hitEffect = (GameObject)Instantiate(metalPrefab, point, rotation);
					// Parented to the hit object so the mark moves with it.
					hitEffect.transform.parent = hit.transform;
				}
				if (hit.transform.tag == "Ground")
				{
					GameObject hitEffect = (GameObject)Instantiate(groundPrefab, point, rotation);
					hitEffect.transform.parent = hit.transform;
				}
				if (hit.transform.tag == "Glass")
				{
					GameObject hitEffect = (GameObject)Instantiate(glassPrefab, point, rotation);
					hitEffect.transform.parent = hit.transform;
				}
				if (hit.transform.tag == "enemy_bodyCollider")
				{
					GameObject hitEffect = (GameObject)Instantiate(enemyPrefab, point, rotation);
					hitEffect.transform.parent = hit.transform;
					// Body and head colliders send different messages to the enemy object.
					hit.transform.gameObject.SendMessage("IncreaseEnemyBodyHealthCounter");
				}
				if (hit.transform.tag == "enemy_headColldier")
				{
					GameObject hitEffect = (GameObject)Instantiate(enemyPrefab, point, rotation);
					hitEffect.transform.parent = hit.transform;
					hit.transform.gameObject.SendMessage("IncreaseEnemyHeadHealthCounter");
				}
			}
		}
		// A shot that hits nothing is spent too, so a later aim at a surface shows no hit.
		displayHitPrefab = false;
		playerPointer.transform.position = transform.position;
		// In this script it is cleared again only by Start.
		if (totalBullets == 0 && currentMagzine_bulletsCount == 0)
		{
			zeroAmmo = true;
		}
		// Plays the hit sound and shakes the camera once for each 10 points of health lost. For
		// example, counter 1 fires at 290 or less, then counter 2 at 280 or less. A larger drop
		// catches up one step per frame.
		if (playerHealtBarWidht <= 300 - 10 * shakeCounter)
		{
			shakeOnlyOnce = true;
			if (shakeOnlyOnce)
			{
				startUpSoundController.SendMessage("playerHitButtonSound");
				cameraController.Shake();
			}
			shakeCounter++;
		}
	}

	public virtual void fireBullet()
	{
		// Rate limit: a shot at time 5.0 sets nextFire to 5.2, and taps before then are ignored.
		if (!(Time.time < nextFire))
		{
			if (currentMagzine_bulletsCount > 0)
			{
				gameObject.animation["M16_fire"].speed = 4f;
				gameObject.animation.Play("M16_fire");
				displayHitPrefab = true;
				startUpSoundController.SendMessage("playFireButtonSound");
				currentMagzine_bulletsCount--;
				nextFire = Time.time + fireRate;
				GameObject muzzleFlash = (GameObject)Instantiate(muzzleFlashPrefab, muzzleSpot.transform.position, muzzleSpot.transform.rotation);
				muzzleFlash.transform.parent = transform;
			}
			else
			{
				// An empty magazine plays the empty-rifle clip and sound; reserve ammo is not
				// loaded automatically.
				gameObject.animation.Play("M16_fire(rifle_empty)");
				startUpSoundController.SendMessage("playoOutofAmmoButtonSound");
			}
		}
	}

	public virtual IEnumerator reloadGun()
	{
		// Skips when the magazine is already full or no reserve is left.
		if (currentMagzine_bulletsCount < maxBulletsPerMagzine && totalBullets > 0)
		{
			isReloading = true;
			// Example: a magazine of 12 and a reserve of 90 need 18, leaving 30 and 72. With a
			// reserve of 10, the else branch gives 22 and 0.
			if (totalBullets >= maxBulletsPerMagzine - currentMagzine_bulletsCount)
			{
				totalBullets -= maxBulletsPerMagzine - currentMagzine_bulletsCount;
				currentMagzine_bulletsCount += maxBulletsPerMagzine - currentMagzine_bulletsCount;
			}
			else
			{
				currentMagzine_bulletsCount += totalBullets;
				totalBullets -= totalBullets;
			}
			// The ammo moves before the animation starts; the waits, 3.45 seconds in all, only
			// time the magazine swap visuals and sounds and keep isReloading set.
			magzine_Holder.active = false;
			gameObject.animation.Play("M16_reload");
			yield return new WaitForSeconds(0.9f);
			startUpSoundController.SendMessage("playReloadClipOutButtonSound");
			gun_Magzine.active = false;
			magzine_Holder.active = true;
			yield return new WaitForSeconds(1.25f);
			startUpSoundController.SendMessage("playReloadClipInButtonSound");
			magzine_Holder.active = false;
			gun_Magzine.active = true;
			yield return new WaitForSeconds(1.3f);
			isReloading = false;
		}
		else
		{
			Debug.Log("No More Bullets Left");
		}
	}

	public virtual void OnGUI()
	{
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (!PauseController_Script.paused)
		{
			// The fill width is the health value itself, so full health of 300 nearly covers the
			// 310 wide background.
			GUI.DrawTexture(new Rect(0f, 100f, 310f, 32f), healthBarBGTexture1);
			GUI.DrawTexture(new Rect(0f, 100f, playerHealtBarWidht, 32f), healthBarBGTexture2);
			if (GUI.Button(new Rect(770f, 650f, 90f, 100f), string.Empty, zoomButtonStyle))
			{
				// Toggles between a 30 degree zoomed view and the normal 60 degree field of view.
				if (zoomCounter == 0)
				{
					GameObject.Find("Main Camera").camera.fieldOfView = 30f;
					zoomCounter = 1;
				}
				else
				{
					if (zoomCounter == 1)
					{
						GameObject.Find("Main Camera").camera.fieldOfView = 60f;
						zoomCounter = 0;
					}
				}
			}
			GUI.DrawTexture(new Rect(900f, 400f, 137f, 64f), bulletsBG);
			// Shows the magazine count, then the reserve, for example "30 || 90".
			GUI.Label(new Rect(930f, 430f, 40f, 40f), currentMagzine_bulletsCount + " || " + totalBullets, labelStyle);
		}
		GUI.matrix = matrix;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Pickups refill to the same values Start uses.
		if (other.tag == "healthKit")
		{
			playerHealtBarWidht = 300;
		}
		if (other.tag == "bulletsKit")
		{
			currentMagzine_bulletsCount = maxBulletsPerMagzine;
			totalBullets = 90;
		}
	}
}
