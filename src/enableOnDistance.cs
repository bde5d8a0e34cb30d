/*
 * Each frame, activates the children near the player car and deactivates those farther away than
 * enblDist.
 */
using UnityEngine;

public class enableOnDistance : MonoBehaviour {

	public Transform playerCar;

	public float enblDist;

	// Use this for initialization
	void Start () {
		playerCar = objectManager.PlayerCar;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The bound is childCount - 1, so the last child is never toggled; with 5 children only
		// indices 0 to 3 are checked.
		for (int a=0; a < transform.childCount - 1; a ++) {
		
			
			if (Vector3.Distance(transform.GetChild(a).position,playerCar.position) < enblDist) {
			
				transform.GetChild(a).gameObject.SetActive(true);	
					
			
			}
			else 
			{
			
				
				
				transform.GetChild(a).gameObject.SetActive(false);	

			
			}
			
		
		}
	
	}
}
