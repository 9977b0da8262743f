using UnityEngine;

/// <summary>
/// An enemy's body and head colliders each carry this script, because a shot sends its message only
/// to the collider object it hits. The enemy is their parent. The third body hit or the first head
/// hit kills it, and while it lives the body's copy fires at the player every fireInterval seconds,
/// taking 10 off the health bar, so an enemy fires once, not once per collider.
/// </summary>
public class EnemyController_Script : MonoBehaviour {
	
	public int bodyHitsToKill = 3;
	public int headHitsToKill = 1;
	public float fireInterval = 3f;
	private int bodyHits;
	private int headHits;
	private float nextFire;
	
	void Start () {
		nextFire = Time.time + fireInterval;
	}
	
	void Update () {
		if(tag == "enemy_bodyCollider" && Time.time >= nextFire)
		{
			PlayerController_Script.playerHealtBarWidht -= 10;
			nextFire = Time.time + fireInterval;
		}
	}
	
	void IncreaseEnemyBodyHealthCounter () {
		bodyHits++;
		if(bodyHits == bodyHitsToKill)
		kill();
	}
	
	void IncreaseEnemyHeadHealthCounter () {
		headHits++;
		if(headHits == headHitsToKill)
		kill();
	}
	
	// The enemy, head and body together, goes at once, so a kill counts once and it fires no more.
	void kill () {
		GameObject enemy = transform.parent.gameObject;
		enemy.SetActive(false);
		Destroy(enemy);
		GamePlayController_Script.enemyCounter--;
		GamePlaySSController_Script.enemyCounter--;
		GamePlaySSController_Script.killsCounter++;
	}
}
