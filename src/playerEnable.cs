/*
 * After a HitBox enters the trigger, waits timeEnbld seconds and then moves this object to layer
 * layero. changed blocks any second change.
 */
using UnityEngine;

public class playerEnable : MonoBehaviour {

	public int layero;
	public bool changed;
	public float timeEnbld;

	public bool gogo;
	public void checkEnbl(){
		if(gogo == true)
		if (changed == false) {
			if (timeEnbld > 0f) {
				timeEnbld -= Time.deltaTime;
			} else { 
				this.gameObject.layer = layero;
				changed = true;
				gogo = false;
			}
		}
	}

	void OnTriggerEnter(Collider other){
		
		if (other.tag == "HitBox") {
			gogo = true;
		}
	}

	void Update () {
		checkEnbl ();
	}
}
