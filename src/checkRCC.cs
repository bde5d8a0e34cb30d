/*
 * When accelo is set, pushes the tuned gear speeds, gear count and L values into the car
 * controller every frame; otherwise it mirrors the controller's gear speeds back into gearUpdate.
 */
using UnityEngine;

public class checkRCC : MonoBehaviour {

	public RCCCarControllerV2 car;
	public bool accelo;

	public float[] gearUpdate;
	public int countgear;

	public float laccel;
	public float lvalue;
	// Use this for initialization
	void Awake () {
	
		car = GetComponent<RCCCarControllerV2>();

		// These Awake defaults overwrite any values set on the component.
		lvalue = 1;
		laccel = 10;

	}

	void Start() {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (accelo) {
		
		car.gearSpeed = gearUpdate;
		car.totalGears = countgear;
		
		car.LValue = lvalue;
		car.LAccel = laccel;
		
		}
		else 
		{
		
			gearUpdate = car.gearSpeed;
		
		}
	
	
	}

}
