/*
 * At start, parents this object to the player car and places it at addpos from the car's position,
 * as a world-space offset.
 */
using UnityEngine;

public class playerCarTarget : MonoBehaviour {

	public Transform Parento;
	public Vector3 addpos;
	// Use this for initialization
	void Start () {
		Parento = objectManager.PlayerCar;
		this.transform.parent = Parento;
		this.transform.position = Parento.position+addpos;
	}

}
