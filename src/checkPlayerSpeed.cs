/*
 * Ties a helicopter's speed to the player's car when the two are close. Each frame Update reads
 * the manager's distance and the car's speed, and setCopterSpeed then either sets curspeed itself
 * or hands the copter back its defaultSpeed cap.
 */
using UnityEngine;

public class checkPlayerSpeed : MonoBehaviour {

	public Rigidbody playerCar;

	public Aicopter aiCopter;

	public followPoliceHelicopterManager levmanager;

	public float minSpeed;
	public float defaultSpeed;
	public float playerSpeed;
	
	public float minDistance;

	public float distance;

	public float coeficiento;


	void setCopterSpeed() {
	
		if (distance < minDistance) {
		
			if (playerSpeed > minSpeed) {
			
				aiCopter.controlSpeedByManager = true;
				
				// For example, within minDistance, with a player speed of 20 and coeficiento 1.1,
				// the result is curspeed 22.
				aiCopter.curspeed = playerSpeed * coeficiento;
			
			}
			else 
			{
				aiCopter.controlSpeedByManager = false;
				aiCopter.maxspeed = defaultSpeed;
			
			}
		
		}
		else 
		{
			
			aiCopter.controlSpeedByManager = false;
			aiCopter.maxspeed = defaultSpeed;
			
		}
	
	
	
	}
	

	void Start () {
	
		playerCar = objectManager.PlayerCar.GetComponent<Rigidbody>();
		
		aiCopter.controlSpeedByManager = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		distance = levmanager.distance;
		playerSpeed = playerCar.velocity.magnitude;

		setCopterSpeed();

	
	}

}
