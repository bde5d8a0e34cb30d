/*
 * Finds the player car's Rigidbody once it exists, then freezes its rotation when any collider
 * enters this trigger.
 */
using UnityEngine;

public class changeVelocity : MonoBehaviour {
	public Rigidbody rigid;
	void Update () {
		if(rigid == null && objectManager.PlayerCar != null){
			rigid = objectManager.PlayerCar.GetComponent<Rigidbody>();
		}
	}
	
	void OnTriggerEnter(Collider Other){
		if(rigid != null){
			rigid.freezeRotation = true;
		}
	}
}
