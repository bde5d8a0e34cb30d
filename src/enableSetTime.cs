/*
 * Holds a TOD_Sky reference and two time values.
 */
using UnityEngine;

public class enableSetTime : MonoBehaviour {

	public TOD_Sky sky;
	public float holdTime;
	public  float enableTime;


	void OnEnable () {
	
			
	}

	public void setoTimo() {
	
		
	
	}
}
