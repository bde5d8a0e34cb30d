/*
 * Flies a helicopter along the waypoints of a Waypoints_Holder and then lands it. Start runs a
 * coroutine that waits waittime, plays the first clip and sets startfly, and nothing moves before
 * that flag is set. Each frame Update reads the current waypoint's changedist and percentspeed,
 * scales maxspeed, eases curspeed toward it and spins the rotors. When the craft gets within
 * changedist, Update moves to the next index, or wraps to 0 when loop is set, or sets goLand at
 * the last waypoint. FixedUpdate pushes the body toward the waypoint until goLand is set, and from
 * then on runs the landing step.
 */
using UnityEngine;
using System.Collections;

public class Aicopter : MonoBehaviour {

	public bool controlSpeedByManager;
	public float curspeed, speedadd, maxspeed, speedrot;
	/// <summary>
	/// Base speed set in Awake. While no manager controls speed, maxspeed is this value scaled by
	/// the waypoint's percent, so 50 gives 400 * 0.5 = 200.
	/// </summary>
	float maximumspeed;
	public float percentspeed;
	/// <summary>
	/// SmoothDamp velocity for curspeed. It must persist between frames or the easing restarts each
	/// frame.
	/// </summary>
	float yVelocity;
	public Transform MainRotor;
	public float mainrotorspeed;
	public Transform TailRotor;
	public float tailrotorspeed;

	public Waypoints_Holder wayhold;
	public Transform currentw;
	public int currenti;
	 public float changedist;
	public float dist;

	public bool DrawGizmos;
	public Color colorGizmos;

	bool set;

	public Rigidbody rigid;
	public Animation anim;
	public string[] clips;

	public bool startfly;
	public float waittime;

	public bool loop;

	public Transform landPosition;
	public bool goLand;
	public float landingSpeed;
	public float distanceToLand;
	public float distanceLand;
	public bool landed;
	public Transform bodycopter;
	public float reduceRotorSpeed;
	public float landMax;
	public float addLand;
	public float speedlandrot;
	public float landoroto;
	/// <summary>
	/// SmoothDamp velocity for body pitch, shared by both landing methods.
	/// </summary>
	float refao;
	public float minusingSpeed;
	public float speedToLand;

	public bool landRotEnd;

	/// <summary>
	/// These values replace whatever the Inspector set.
	/// </summary>
	void Awake(){
		minusingSpeed = 400;
		speedToLand = 150;
		maxspeed = 400;
		maximumspeed = 400;
	}

	/// <summary>
	/// Moves the body by MovePosition, lerping a fraction landingSpeed * deltaTime of the remaining
	/// distance each frame. landingSpeed grows toward landMax, so the approach speeds up, while the
	/// body pitch eases toward landoroto.
	/// </summary>
	public void LandingAicopter()
	{
		distanceToLand = Vector3.Distance(transform.position,landPosition.position);
		if(goLand)
		{
			if(landingSpeed<landMax)
			{
				landingSpeed +=  Time.deltaTime * addLand;
			}

			if(mainrotorspeed > 0)
			{
				mainrotorspeed -= Time.deltaTime * reduceRotorSpeed;
			}

			Vector3 stebangle = bodycopter.localEulerAngles;
			// localEulerAngles.x is reported as 0–360. Mapping values above 180 to negative, so
			// 350 becomes -10, makes SmoothDamp take the short way round.
			if(stebangle.x > 180f) stebangle.x -= 360f;
			stebangle.x =  Mathf.SmoothDamp(stebangle.x,landoroto,ref refao,speedlandrot);
			bodycopter.localEulerAngles = stebangle;
			if(distanceToLand > distanceLand)
			{
				rigid.MovePosition(Vector3.Lerp(transform.position, landPosition.position, landingSpeed * Time.deltaTime));
			}
			else
			{
				goLand=false;
				landed=true;
			}
		}
	}

	/// <summary>
	/// During landing, brakes curspeed by minusingSpeed per second while it is above speedToLand;
	/// with the Awake values, going from 400 to 150 takes about 0.625 s. Update stops easing
	/// curspeed once goLand is set, so it does not undo this.
	/// </summary>
	public void minusMaxima(){
		if (goLand && curspeed > speedToLand) {
			curspeed -= Time.deltaTime * minusingSpeed;
		}
	}

	/// <summary>
	/// Landing driven by physics: a force of size curspeed toward landPosition, with world pitch
	/// damped to 0. It ends only when the craft is both within distanceLand and level.
	/// </summary>
	public void LandingAicopterForce()
	{
		minusMaxima ();
		distanceToLand = Vector3.Distance(transform.position,landPosition.position);
		if(goLand)
		{
			if(landingSpeed<landMax)
			{
				landingSpeed +=  Time.deltaTime * addLand;
			}

			if(mainrotorspeed > 0)
			{
				mainrotorspeed -= Time.deltaTime * reduceRotorSpeed;
			}
				
			Vector3 stebangle = bodycopter.eulerAngles;
			// The window is ±0.1 degrees; eulerAngles reports 0–360, so a small nose-down tilt
			// such as 359.9 is taken as -0.1 before it is checked and damped toward 0.
			if(stebangle.x > 180f) stebangle.x -= 360f;
			if(stebangle.x >0.1f || stebangle.x < -0.1f)
			{
				stebangle.x =   Mathf.SmoothDamp(stebangle.x,0,ref refao,speedlandrot);
				landRotEnd = false;
			}
			else
			{
				landRotEnd = true;
			}
			bodycopter.eulerAngles = stebangle;
			// Once within distanceLand but not yet level, goLand stays set and the levelling
			// continues on later steps.
			if(distanceToLand > distanceLand)
			{
				Vector3 direction = (landPosition.position - transform.position).normalized;
				rigid.AddForce(direction *curspeed);
			}
			else
			{
				if(landRotEnd)
				{
					goLand=false;
					landed=true;
				}
			}
		}
	}



	/// <summary>
	/// Delays the start of flight by waittime seconds after Start.
	/// </summary>
	IEnumerator flystart(){
		yield return new WaitForSeconds(waittime);
		animaplay (0);
		startfly = true;
	}

	void Start () {
		StartCoroutine (flystart ());
	}


	/// <summary>
	/// Starts the clip only when no clip is playing, so a running clip is never cut off.
	/// </summary>
	public void animaplay(int id){
		if (!anim.isPlaying) {
			anim.Play (clips [id]);
		}
		
	}



	/// <summary>
	/// Rotor speeds are in degrees per second: the main rotor turns about its local y, the tail
	/// rotor about its local x. The landing code lowers mainrotorspeed, which slows the main rotor.
	/// </summary>
	public void RotationRotors(){
		Vector3 rota = MainRotor.localEulerAngles;
		rota.y += Time.deltaTime * mainrotorspeed;
		MainRotor.localEulerAngles = rota;

		Vector3 Trot = TailRotor.localEulerAngles;
		Trot.x += Time.deltaTime * tailrotorspeed;
		TailRotor.localEulerAngles =  Trot;

	}

	/// <summary>
	/// Pushes along the body's own forward axis while turning it toward the waypoint at rate 2 *
	/// speedrot. The turn is what bends the path onto the waypoint.
	/// </summary>
	public void movingForce(){

		if (startfly && !goLand&& !landed) {
			rigid.AddForce(transform.forward * curspeed);


			Quaternion newRot = Quaternion.LookRotation(currentw.position - transform.position);
			rigid.MoveRotation(Quaternion.Lerp(transform.rotation, newRot, 2 * speedrot * Time.deltaTime));
		}

	}

	/// <summary>
	/// Moves straight toward the waypoint by position at curspeed units per second, without forces.
	/// </summary>
	public void movingToPosition(){
		if (startfly && !goLand && !landed) {
			Vector3 targ = (currentw.position - transform.position).normalized;
			rigid.MovePosition (transform.position + targ * curspeed * Time.deltaTime);
			Quaternion newRot = Quaternion.LookRotation(currentw.position - transform.position);
			rigid.MoveRotation(Quaternion.Lerp(transform.rotation, newRot, 2 * speedrot * Time.deltaTime));
		}
	}
 
	/// <summary>
	/// Like movingForce, but the force points straight at the waypoint rather than along the nose.
	/// </summary>
	public void movingForcePosition(){
		if (startfly && !goLand&& !landed) {

			Vector3 targ = (currentw.position - transform.position).normalized;

			rigid.AddForce(targ * curspeed);
		
		 
			Quaternion newRot = Quaternion.LookRotation(currentw.position - transform.position);
			rigid.MoveRotation(Quaternion.Lerp(transform.rotation, newRot, 2 * speedrot * Time.deltaTime));
		}
	}

	/// <summary>
	/// Both run every physics step. The goLand and landed checks let only one of them act at a
	/// time.
	/// </summary>
	void FixedUpdate(){

		movingForce ();
		LandingAicopterForce ();

	}

	void Update(){
	
		if (startfly && !goLand && !controlSpeedByManager) {
			curspeed = Mathf.SmoothDamp(curspeed,maxspeed,ref yVelocity,speedadd);
		}
		RotationRotors ();
		// The waypoint is read again every frame, so currenti must stay a valid index into
		// wayhold.waypoints.
		currentw = wayhold.waypoints [currenti].transform;
		dist = Vector3.Distance (transform.position, currentw.position);
		changedist = wayhold.waypoints [currenti].changedist;
		percentspeed = wayhold.waypoints [currenti].percentspeed;
		if (!controlSpeedByManager) {
			maxspeed = maximumspeed * (percentspeed / 100);
		}
		// Outside loop mode, the index stays on the last waypoint after goLand is set.
		if (dist < changedist) {
		
			if (loop) {
				if (currenti == wayhold.waypoints.Length - 1) {
					currenti = 0;
				} else {
					currenti++;
				}
			} else {
				if (currenti == wayhold.waypoints.Length - 1) {
					goLand = true;
				} else {
					currenti++;
				}
			}
		
			 
		} 

	}

	/// <summary>
	/// In the editor, draws a line to the current waypoint when DrawGizmos is enabled.
	/// </summary>
	void OnDrawGizmos(){
		Gizmos.color = colorGizmos;
		if (DrawGizmos) {
			if (currentw != null) {
				Gizmos.DrawLine (transform.position, currentw.position);
			}
		
		}
	}

}
