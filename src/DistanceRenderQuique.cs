/*
 * Switches this renderer's first material between two render queues, depending on whether the
 * player car is within minDist.
 */
using UnityEngine;

public class DistanceRenderQuique : MonoBehaviour {

	public Transform playerCar;
	public float dist;
	public float minDist;
	public int q1;
	public int q2;
	public MeshRenderer rendero;

	void Start () {
		// The player car must be registered in objectManager before this Start runs.
		playerCar = objectManager.PlayerCar;
		if (rendero == null) {
			rendero = GetComponent<MeshRenderer> ();
		}
	}

	void Update () {

		dist = Vector3.Distance (playerCar.transform.position,transform.position);

		if (dist < minDist) {
			rendero.materials[0].renderQueue = q1;
		} else {
			rendero.materials[0].renderQueue = q2;
		}

	}
}
