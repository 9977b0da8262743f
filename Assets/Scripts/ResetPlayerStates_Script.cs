/*
 * On entering a health kit or bullets kit trigger, restores the player's shared static health to
 * 300, or ammo to 30 plus 90 in reserve.
 */
using System;
using UnityEngine;

[Serializable]
public class ResetPlayerStates_Script : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		Debug.Log("Colliding");
		if (other.tag == "healthKit")
		{
			PlayerController_Script.playerHealtBarWidht = 300;
		}
		if (other.tag == "bulletsKit")
		{
			PlayerController_Script.currentMagzine_bulletsCount = 30;
			PlayerController_Script.totalBullets = 90;
		}
	}
}
