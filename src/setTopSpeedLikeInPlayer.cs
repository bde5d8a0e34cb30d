using UnityEngine;

public class setTopSpeedLikeInPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The AI's top speed is the player's maxspeed plus 50; the player car must have
		// RCCCarControllerV2.
		GetComponent<UnityStandardAssets.Vehicles.Car.CarController> ().MaxSpeed = objectManager.PlayerCar.GetComponent<RCCCarControllerV2>().maxspeed+50f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
