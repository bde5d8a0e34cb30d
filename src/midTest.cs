/*
 * Places this object Distou percent of the way from m1 to m2, advancing by addDistou whenever car
 * comes within minDist.
 */
using UnityEngine;

public class midTest : MonoBehaviour {

	public Transform m1;
	public Transform m2;
	public float Distou;
	public Transform car;
	public float dist;
	public float minDist;
	public float addDistou;
	void Update () {

		// Distou 50 gives the midpoint, and 100 gives m2.
		this.transform.position = m1.position + (m2.position - m1.position)*Distou/100f;
		dist = Vector3.Distance (car.position, this.transform.position);
		if (dist < minDist) {
			Distou += addDistou;
		}
	}


	void Start () {
		
	}

}
