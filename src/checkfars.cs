/*
 * While a "show"-tagged collider stays inside the trigger, shows the headlight flare and aims both
 * look-at targets at it.
 */
using UnityEngine;

public class checkfars : MonoBehaviour {

	public GameObject healightsFlare;

	public LookatFor[] lookto;
	

	void OnTriggerStay(Collider oth) {
	
		if (oth.tag == "show") {
		
		// lookto needs at least two entries.
		lookto[0].cam = oth.transform;
		lookto[1].cam = oth.transform; 
			
		healightsFlare.SetActive(true);

		}	
	
	}
	
	 void OnTriggerExit(Collider oth) {
	
		if (oth.tag == "show") {
		
			healightsFlare.SetActive(false);

		}	
	
	}

}
