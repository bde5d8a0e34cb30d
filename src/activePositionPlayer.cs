/*
 * Turns on holder and its minimap markers once the player car comes within distAct of holder.
 * After that, timeDestroy destroys the markers and hides holder when the tim countdown ends.
 * distDestroy does the same as soon as the player is farther than distroydist. Either path then
 * removes this component.
 */
using UnityEngine;

public class activePositionPlayer : MonoBehaviour {
	public bool timeDestroy;
	public float tim;

	public Transform playercar;
	public float dist;
	public float distAct;
	public bool activateo = false;

	public GameObject holder;
	public GameObject[] minimapPosHolder1;
	public GameObject[] minimapPosHolder2;

	public bool distDestroy = false;
	public float distroydist;

	// Use this for initialization
	void Start () {
		playercar = objectManager.PlayerCar;
	}
	
	// Update is called once per frame
	void Update () {
		// The distance is taken to holder's position even while holder is still inactive.
		dist = Vector3.Distance (playercar.position, holder.transform.position);
		if (!activateo) {
			if (dist < distAct) {
				holder.SetActive (true);
				for (int i=0;i<minimapPosHolder1.Length;i++)
				{
					minimapPosHolder1 [i].SetActive (true);
				}
				for (int i=0;i<minimapPosHolder2.Length;i++)
				{
					minimapPosHolder2 [i].SetActive (true);
				}
				activateo = true;
			}
		} else 
		{
			if (timeDestroy) {
				if (tim > 0) {
					tim -= Time.deltaTime;
				} else 
				{
					for (int i=0;i<minimapPosHolder1.Length;i++)
					{
						Destroy (minimapPosHolder1 [i]);
					}
					for (int i=0;i<minimapPosHolder2.Length;i++)
					{
						Destroy (minimapPosHolder2 [i]);
					}
					holder.SetActive (false);
					// Destroy(this) removes only this component, not its game object, which stops
					// further checks.
					Destroy (this);
				}
			}
			if (distDestroy) {
				if (dist > distroydist) {
					for (int i=0;i<minimapPosHolder1.Length;i++)
					{
						Destroy (minimapPosHolder1 [i]);
					}
					for (int i=0;i<minimapPosHolder2.Length;i++)
					{
						Destroy (minimapPosHolder2 [i]);
					}
					holder.SetActive (false);
					Destroy (this);
				}
			}
		}
	}
}
