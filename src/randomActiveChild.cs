/*
 * On enable, turns on one random child and hides visible; on disable, turns that child off again.
 */
using UnityEngine;

public class randomActiveChild : MonoBehaviour {

	public GameObject curCar;
	public GameObject visible;
	void OnEnable(){
		// The integer Range excludes its max, so with 5 children i runs from 0 to 2.
		int i = Random.Range (0, transform.childCount-2);
		curCar = transform.GetChild(i).gameObject;
		curCar.SetActive (true);
		visible.SetActive (false);
	}

	void OnDisable(){
		curCar.SetActive (false);
	}
}
