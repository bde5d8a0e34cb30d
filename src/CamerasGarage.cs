/*
 * Treats each child of this object as a garage camera view. Next and previous change cameraN with
 * wrap-around, and Update keeps only that child active each frame.
 */
using UnityEngine;

public class CamerasGarage : MonoBehaviour {

	public int cameraN;
	public int lengthCams;
	public actWindow sfx;

	void Awake () {
		// The count is read once here, while Update reads the live child count.
		lengthCams = transform.childCount;
	}

	public void NextCamera(){
		// Example with 3 children: from 2, NextCamera goes to 0; from 0, PreviosCamer goes to 2.
		if (cameraN != lengthCams - 1) {
			cameraN += 1;
		} else {
			cameraN = 0;
		}
		sfx.clicksound ();
	}

	public void PreviosCamer(){
		if (cameraN != 0) {
			cameraN -= 1;
		} else {
			cameraN = lengthCams - 1;
		}
		sfx.clicksound ();
	}
	
	void Update () {
		for (int i = 0; i < transform.childCount; i++) {
		if (i == cameraN) {
				transform.GetChild(i).gameObject.SetActive(true);
			} else {
				transform.GetChild(i).gameObject.SetActive(false);

			}
		}
	}
}
