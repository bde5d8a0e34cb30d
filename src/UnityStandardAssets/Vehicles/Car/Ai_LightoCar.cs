/*
 * Drives a traffic car around a looping Waypoints_Holder route by moving a target object and
 * setting the CarController's top speed. Awake chooses the starting waypoint (the nearest or a
 * random one) and fills in defaults. Update casts forward rays to stop or honk, advances the
 * waypoint, caps speed by waypoint and by distance to the player, and runs a stuck-braking timer.
 * FixedUpdate slides the target between the previous and current waypoints. currenti, Distou and
 * targetAdded are shared by WaysCalculate and CalculateTargetPoint, and either method can advance
 * the waypoint.
 */
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	[RequireComponent(typeof (CarController))]
	public class Ai_LightoCar : MonoBehaviour
	{

		[Header("Car Settings")]
		[Space(0.5f)]
		public CarController aiCar;
		public float maximumSpeed;
		public float percentspeed;
		public bool stopOnObstackle;
		public float stopSpeed;
		public bool carStopped;

		[Space(1)]
		[Header("Stop car Rays")]
		[Space(0.5f)]
		public bool OneRay;
		public Transform[] rayCheck;
		public int[] hitCheck;
		public int hitCount;
		public float checkDistance;
		public bool hited;
		public LayerMask layerHit;


		[Space(1)]
		[Header("Waypoints")]
		[Space(0.5f)]
		public Waypoints_Holder wayhold;
		public Transform currentw;
		/// <summary>
		/// Index of the waypoint being driven to. It wraps from the last waypoint back to 0.
		/// </summary>
		public int currenti;
		/// <summary>
		/// Set when CalculateTargetPoint has already advanced currenti, so the next close-range
		/// check in WaysCalculate consumes the flag instead of advancing again.
		/// </summary>
		public bool targetAdded;
		public float changedist;
		public float dist;

		[Space(1)]
		[Header("Target Waypoint")]
		[Space(0.5f)]
		//nodes
		public Transform m1;
		public Transform m2;

		/// <summary>
		/// Progress of the target along the segment from m1 to m2, in percent.
		/// </summary>
		public float Distou;

		public Vector3 TargetPos;
		public Transform targetObj;

		public float distToTarget;
		public float minDist;
		public float distInterval;

		[Space(1)]
		[Header("Start Position")]
		[Space(0.5f)]
		//random start pos
		public bool RandomPosition;
		public int RandomStartWaypoint;
		public Vector3 addonStart;

		[Space(1)]
		[Header("Gizmos")]
		[Space(0.5f)]
		//gizmos
		public bool DrawGizmos;
		public Color colorGizmosRays;
		public Color colorGizmosDist;
		public Color colorGizmosTarget;

		[Space(1)]
		[Header("Horn")]
		[Space(0.5f)]
		public bool biped;
		public float waitbeep;

		[Space(1)]
		[Header("DistanceFindWay")]
		[Space(0.5f)]
		public bool dontUseDistanceFind;
		public int lastOne;

		[Space(1)]
		[Header("BackObstackleMove")]
		[Space(0.5f)]
		public bool useObstackleBack;
		public CarAIControl aiControl;
		public Rigidbody rigidCar;
		public float startWaitTime;
		public bool waitStartFinished;
		public float speedNow;
		public float minSmallSpeed;
		public bool goBack;
		public float waitBacking;
		public float waitBackingMax;


		[Space(1)]
		[Header("SpeedChanging")]
		[Space(0.5f)]
		public bool changeOnDisto;
		public Transform player;
		public float disto;
		public float changeDisto;
		public float percetio;
		public float percentioNorm;
		public float percentioDist;




		private void Awake() 
		{

			// A zero value from the inspector is treated as unset, and 100 is used instead.
			if (changeDisto == 0f)
			{
				changeDisto = 100f;
			}
			percentioNorm = 1f;
			percentioDist = 0.5f;

			aiControl = GetComponent<CarAIControl>();

			rigidCar = GetComponent<Rigidbody>();

			// Enables braking on CarAIControl and sets the timing defaults for stuck detection.
			if (useObstackleBack) {

				aiControl.canBrakingo = true;

				waitBackingMax = 5f;
				if (startWaitTime == 0f) 
				{
					startWaitTime = 3f;
				}

				minSmallSpeed = 0.3f;

			}

			if (!dontUseDistanceFind) {

				// Finds the waypoint nearest the car. On a tie the earlier index is kept.
				for (int i = 0; i < wayhold.waypoints.Length; i++) {
					if (i == 0) {
						lastOne = 0;
					} else if (Vector3.Distance (transform.position, wayhold.waypoints [i].transform.position) < Vector3.Distance (transform.position, wayhold.waypoints [lastOne].transform.position)) {
						lastOne = i;
					}
				}
			

				// If the car is closer to the next waypoint than the nearest waypoint is, the car
				// has passed the nearest one. For example, with waypoints 10 apart and the car 4
				// past waypoint 3, it is 6 from waypoint 4, so it starts at 4. After the last
				// waypoint the check wraps to 0.
				if (lastOne != wayhold.waypoints.Length -1) {
					if (Vector3.Distance (transform.position, wayhold.waypoints [lastOne + 1].transform.position) < Vector3.Distance (wayhold.waypoints [lastOne].transform.position, wayhold.waypoints [lastOne + 1].transform.position)) {
						lastOne++;
					}
				} else {
					if (Vector3.Distance (transform.position, wayhold.waypoints [0].transform.position) < Vector3.Distance (wayhold.waypoints [lastOne].transform.position, wayhold.waypoints [0].transform.position)) {
						lastOne = 0;
					}
				}


				currenti = lastOne;
			}

			// Caches the configured top speed. WaysCalculate rescales m_Topspeed from this value
			// every frame, so it must be read before anything overwrites it.
			maximumSpeed = aiCar.m_Topspeed;

			hitCheck = new int[rayCheck.Length];


			if (RandomPosition) {

				// The int overload of Random.Range excludes its upper bound, so any waypoint
				// except the last can be chosen.
				RandomStartWaypoint = Random.Range (0, wayhold.waypoints.Length - 1);
				currenti = RandomStartWaypoint;

				transform.position = wayhold.waypoints [RandomStartWaypoint].transform.position + addonStart;

				if(currenti != wayhold.waypoints.Length - 1)
				{
					transform.LookAt (wayhold.waypoints [currenti + 1].transform);
				}
				else 
				{
					transform.LookAt (wayhold.waypoints [0].transform);
				}

				// Keeps only the yaw from LookAt so that the car stays level.
				transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);

			}


			if (gameObject.active)
				currentw = wayhold.waypoints [currenti].transform;
		}
		
		void Update ()
		{

			if (player == null && objectManager.PlayerCar != null) {
				player = objectManager.PlayerCar;
			}

			// Order matters: the rays set hited, stopCarOnObstackle turns that into carStopped,
			// and WaysCalculate reads carStopped in the same frame.
			checkRayHit ();

			stopCarOnObstackle ();

			WaysCalculate ();

			waitToBeep ();

			obstackleBackController ();

			changingSpeedOnDistance ();

		}

		void FixedUpdate ()
		{
		
			CalculateTargetPoint ();

		}


		void changingSpeedOnDistance ()
		{
			if (changeOnDisto) {
				if (player != null) {
					disto = Vector3.Distance (transform.position, player.position);

					// Within changeDisto of the player the car uses percentioNorm (1); farther
					// away it uses percentioDist (0.5).
					if (disto < changeDisto) {
						percetio = percentioNorm;
					} else {
						percetio = percentioDist;
					}
				}

			} else {
				percetio = 1f;
			}
		}


		void obstackleBackController ()
		{
			if (useObstackleBack) {

				speedNow = rigidCar.velocity.magnitude;

				// After startWaitTime counts down, any speed at or below minSmallSpeed sets
				// goBack. goBack holds aiControl.brakingo for waitBackingMax seconds (5), then
				// resets everything and restarts a 3-second grace period.
				if (!waitStartFinished) 
				{
					if (startWaitTime > 0f) 
					{
						startWaitTime -= Time.deltaTime;
					}
					else 
					{
						waitStartFinished = true;
					}
				}

				if (waitStartFinished) 
				{

					if (speedNow <= minSmallSpeed) {

						goBack = true;
					}

					if (goBack) {
						if (waitBacking < waitBackingMax) {

							waitBacking += Time.deltaTime;

							aiControl.brakingo = true;



						} else {

							waitStartFinished = false;
							startWaitTime = 3f;

							waitBacking = 0f;

							goBack = false;

							aiControl.brakingo = false;

						
						}
					}
				}
			


			}
		}

		void stopCarOnObstackle ()
		{

			if (stopOnObstackle) {
			
				if (hited) {
					carStopped = true;
				} else { 
				
					carStopped = false;
				}

			} else {
				carStopped = false;
			}

		}

    


		/// <summary>
		/// Plays the horn at most once per 5-second cooldown, which waitToBeep counts down.
		/// </summary>
		public void bipbip ()
		{

			if (!biped)
			{
				TrafficCarHornSfx.HornPlay ();
				biped = true;
				waitbeep = 5f;
			}

		}

		void waitToBeep ()
		{
			if (biped) {

				if (waitbeep > 0f) {
					waitbeep -= Time.deltaTime;
				} else {
					waitbeep = 0f;
					biped = false;

				}

			}
		}


		void checkRayHit ()
		{

			if (stopOnObstackle) {

				if (!OneRay) {
					
					for (int i = 0; i < rayCheck.Length; i++) {
					
						Ray ray = new Ray (rayCheck [i].position, rayCheck [i].forward);
					
						RaycastHit raycastHit;
					
						if (Physics.Raycast (ray, out raycastHit, checkDistance, layerHit.value)) {
						
							// A hit on layer 9 or 17 honks, and a hit on layer 30 destroys this
							// car.
							if (raycastHit.transform.gameObject.layer == 9 | raycastHit.transform.gameObject.layer == 17) {
								bipbip ();
							}

							if (raycastHit.transform.gameObject.layer == 30) {
								Destroy (gameObject);
							}
						
							hitCheck [i] = 1;
						
						} else {
							hitCheck [i] = 0;
						}
					
					}
				

					// Only the first two ray flags are summed, so rayCheck must hold at least two
					// transforms in this branch.
					hitCount = hitCheck [0] + hitCheck [1]; 

					if (hitCount > 0) {
					
						hited = true;
					} else {
						hited = false;
					}

				} else {

					Ray ray = new Ray (rayCheck [0].position, rayCheck [0].forward);
					
					RaycastHit raycastHit;
					
					if (Physics.Raycast (ray, out raycastHit, checkDistance, layerHit.value)) {
						
						// In single-ray mode only layer 9 honks.
						if (raycastHit.transform.gameObject.layer == 9) {
							bipbip ();
						}

						if (raycastHit.transform.gameObject.layer == 30) {
							Destroy (gameObject);
						}

						hited = true;
						
					} else {
						
						hited = false;
					}

				}


			}
		}

		void WaysCalculate ()
		{

			currentw = wayhold.waypoints [currenti].transform;
			dist = Vector3.Distance (transform.position, currentw.position);

			percentspeed = wayhold.waypoints [currenti].percentspeed;


			if (!carStopped) {
				// Example: a cached top speed of 100, waypoint percentspeed 60 and percetio 0.5
				// give 30. While stopped, the speed falls by stopSpeed per second and is clamped
				// at 0.
				aiCar.m_Topspeed = (maximumSpeed * percentspeed / 100) * percetio;
			} else {

				if (aiCar.m_Topspeed > 0) {
					aiCar.m_Topspeed -= Time.deltaTime * stopSpeed;
				} else {
					aiCar.m_Topspeed = 0f;
				}

			}
			

			// Within changedist of the waypoint, the index advances, unless CalculateTargetPoint
			// has just advanced it. In that case only the flag is cleared.
			if (dist < changedist) {
				if (!targetAdded) {
					if (currenti == wayhold.waypoints.Length - 1) {
						currenti = 0;
					} else {
						currenti++;
					}
					
					Distou = 0;
				} else {
					targetAdded = false;
				}
				
			}
		}


		void CalculateTargetPoint ()
		{

			// m1 is the previous waypoint (the last one when currenti is 0) and m2 is the current
			// one, so the target rides the segment leading into currentw.
			if (currenti != 0) {
				m2 = currentw;
				m1 = wayhold.waypoints [currenti - 1].transform;
			} else {
				m2 = currentw;
				m1 = wayhold.waypoints [wayhold.waypoints.Length - 1].transform;
			}



			// The target object takes the position computed in the previous step, so it trails by
			// one physics step.
			targetObj.position = TargetPos;
			
			// Linear interpolation: a Distou of 25 puts the target a quarter of the way from m1 to
			// m2.
			TargetPos = m1.position + (m2.position - m1.position) * (Distou / 100);
			
			distToTarget = Vector3.Distance (transform.position, TargetPos);
			
			// The target moves forward by distInterval percent when the car is within minDist of
			// it, or closer to m2 than the target is. At 100 percent the next segment begins and
			// targetAdded is set.
			if (distToTarget < minDist || dist < Vector3.Distance(TargetPos, m2.position)) {
				
				if (Distou < 100) {
					Distou += distInterval;
					
				} else {
					
					if (currenti == wayhold.waypoints.Length - 1) {
						currenti = 0;
					} else {
						currenti++;
					}
					
					Distou = 0;
					
					targetAdded = true;
				}
				
				
			}
			
		}
		
		void OnDrawGizmosSelected ()
		{

		}
	}
}
