/*
 * Moves a Rigidbody along a chain of waypoints taken from a holder, starting at the first one and
 * facing the target. Each Update reads the current waypoint, derives the speed from it and moves
 * to the next index once within that waypoint's switch distance. When looping it wraps to 0;
 * otherwise it clears canMoove at the last waypoint. FixedUpdate then moves and turns the
 * Rigidbody toward that waypoint, or turns it toward the target when lookTarget is set.
 */
using UnityEngine;

public class FlyAnima : MonoBehaviour
{
	public Waypoint[] way;
	public Waypoints_Holder wph;
	public Transform target;
	public float moveSpeed;
	public float maxSpeed;
	public float lookSpeed;
	public bool lookTarget;
	public bool loopMove;
	public int curWay;
	public Transform wayc;
	public Rigidbody mover;
	public Rigidbody cama;
	public float distance;
	public float changedist;
	public bool canMoove;

	void Start ()
	{

		way = wph.waypoints;
		transform.position = way[0].transform.position;
		transform.LookAt (target);
	}

	void Update ()
	{
		wayc = way [curWay].transform;
		// Speed is a percentage of maxSpeed set per waypoint: maxSpeed 20 with percentspeed 50
		// gives 10.
		moveSpeed = (maxSpeed * way [curWay].percentspeed) / 100;
		changedist = way [curWay].changedist;

		if (wayc != null) {
			distance = Vector3.Distance (transform.position, wayc.position);
		}

		if (loopMove) {
			if (distance < changedist) {
				if (curWay < way.Length - 1) {
					curWay += 1;
				} else {
					curWay = 0;
				}

			}
		} else {
			if (distance < changedist) {
				if (curWay < way.Length - 1) {
					curWay += 1;
				} else {
					if (canMoove) {
						canMoove = false;
					}
				}
			}
		}
	}

	void FixedUpdate ()
	{
		moveRigid ();
		rotateCam ();
	}

	void moveRigid ()
	{
		if (canMoove && wayc != null) {
			// Lerp covers moveSpeed times the step of the remaining gap each physics step, so the
			// motion slows as the waypoint nears.
			mover.MovePosition (Vector3.Lerp (transform.position, wayc.position, moveSpeed * Time.deltaTime));
		}
	}

	void rotateCam ()
	{
		if (lookTarget) {
			Quaternion targetRotation = Quaternion.LookRotation (target.position - transform.position);
			mover.MoveRotation (Quaternion.Lerp (transform.rotation, targetRotation, lookSpeed * Time.deltaTime));
		} else {
			if (wayc != null) {
				Quaternion targetRotation = Quaternion.LookRotation (wayc.position - transform.position);
				mover.MoveRotation (Quaternion.Lerp (transform.rotation, targetRotation, lookSpeed * Time.deltaTime));
			}
		}
	}
}
