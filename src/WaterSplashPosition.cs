/*
 * Moves this object to the player car's position each time it is enabled.
 */
using UnityEngine;

public class WaterSplashPosition : MonoBehaviour {
	void OnEnable () {
		transform.position = objectManager.PlayerCar.position;
	}

	void Update () {
	}
	
}
