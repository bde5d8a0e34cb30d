/*
 * Adds addScore to the stunt score once, when a HitBox with a name longer than three characters
 * enters, then destroys itself.
 */
using UnityEngine;

public class scoreAdd : MonoBehaviour {

	public int addScore;
	public bool alreadyAdd;

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "HitBox" && other.gameObject.name.Length > 3) {
			if (!alreadyAdd) {
				stuntmanLevelManager.addScore (addScore);
				alreadyAdd = true;
			}
			Destroy (this.gameObject);
		}
	}
}
