/*
 * Tints a mission button and its first child with yel when that mission has any stars; missNumber
 * is 1-based.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColrComplete : MonoBehaviour {

	public int missNumber;
	public Color yel;
	
	void Start () {
		if (GameManager.levelStars [missNumber - 1] > 0) {
			GetComponent<Image>().color = yel;

			transform.GetChild (0).GetComponent<Image> ().color = yel;
		}	
	}
}
