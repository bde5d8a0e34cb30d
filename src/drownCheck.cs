/*
 * Calls fallWater when a "HitBox"-tagged collider enters, unless the drowned flag is already set.
 */
using UnityEngine;

public class drownCheck : MonoBehaviour {

	public RespawnManager respawnManager;

	
	void OnTriggerEnter(Collider other) {
	
		if (other.tag == "HitBox" && !RespawnManager.isDrownded) {
		
			respawnManager.fallWater();
		
		}
	
	}

}
