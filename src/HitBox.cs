/*
 * Reacts to trigger contacts on a car's hit box by playing a hit sound, vibrating the device and
 * sizing a spark effect. For AI cars it also applies mission-specific damage or mission failure.
 * Update samples the car's speed, counts down the repeat delay and keeps the sparks active only
 * while the audio source plays. Start picks the sound mode from the mission name: overlapping hits
 * allowed, allowed once per waitTime when waitCheck is set, or allowed only when nothing is
 * playing.
 */
using UnityEngine;

public class HitBox : MonoBehaviour {

    public bool dontColissionWithAI;
    public bool playAudio;
    
    public float maxVibro;
    public float vibro;
    public int vibr;

    public AudioClip hit;
	public AudioSource source;
	public Rigidbody Car;
	public float speed;
	public float percentVolume;
	public float maxSpeed;
	public bool pitchRandom;
	public float minPitch;
	public float maxPitch;
	public bool overlaySound;
	public bool waitCheck;
	public bool waited;
	public float wait;
	public float waitTime;
	public GameObject HitParticles;
	public ParticleSystem frack;
	public ParticleSystem smoke;
	public int frackMax;
	public string colname;

	public float betweenRot;
	public float speedRange;
	public bool directColision;
	public Vector3 rot1;
	public Vector3 rot2;
    public string missionName;
    public GameObject failWindow;


    void Start()
    {
        // betweenRot is the yaw tolerance in degrees under which an AI car counts as heading the
        // same way.
        betweenRot = 5;
        missionName = globalLevelsManager.MissionName;
        if (missionName != "OpenWorld")
        {
            // The fail window is looked up only outside the open world, and later code uses it
            // only in the followPoliceCar mission.
            failWindow = MessangeScreens.failWindow;
        }
       

		if(gameObject.name=="HitBoxForward"){
			overlaySound	= false;
		}
		// Only these four missions keep overlapping hit sounds, and the forward hit box never
		// does.
		if (missionName!="stuntman"&&missionName!="TimeRace"&&missionName!="OpenWorld" && missionName!="followPoliceCar"){
			overlaySound = false;
		}
	}

	void OnTriggerEnter (Collider other)
	{
		


		// Contacts with any tag outside this list count as solid obstacles, while AI cars take the
		// separate branch below.
		if (other.tag!="water"&&other.tag!="PlayerCar"&&other.tag!="AiCollider"&&other.tag!="show"&&other.tag!="Ground"&&other.tag!="HitBox"&&other.tag!="wayOn"&&other.tag!="wayOff"&&other.tag!="CarAI"){
			colname = other.gameObject.name;

            // In TrafficRace each static traffic car counts once, because retagging it as CarAI
            // keeps it out of this branch on later hits. A collider without a parent or
            // grandparent under CarsPackage is scenery.
            if (missionName == "TrafficRace" && other.transform.gameObject.layer!=12 && other.transform.parent != null && (other.transform.parent.gameObject.name == "CarsPackage" || other.transform.parent.parent != null && other.transform.parent.parent.gameObject.name == "CarsPackage"))
            {
                TrafficRaceLevelManager.hitedAllStatic += 1;
                other.gameObject.tag ="CarAI";

           
            }
			if(overlaySound){
				if(!waitCheck){
					// Volume and spark count scale with the car's own speed: 15 of a maxSpeed of
					// 30 gives volume 0.5 and 50 particles.
					percentVolume = speed/maxSpeed;
					frackMax = (int)((speed/maxSpeed)*100);
					HitPlay(percentVolume);
				}else if(!waited){
					percentVolume = speed/maxSpeed;
					frackMax = (int)((speed/maxSpeed)*100);
					HitPlay(percentVolume);
					wait = waitTime;
					waited = true;
				}
			}else{
				// Without overlap, a hit makes no sound while the previous one is still playing.
				if(!source.isPlaying){
                percentVolume = speed/maxSpeed;
                frackMax = (int)(((speed / maxSpeed)*100));
				HitPlay(percentVolume);
			}
		}
		}
		if(other.tag=="AiCollider"){
			if(overlaySound){
				if(!waitCheck){
					// The AI car's Rigidbody is on the collider's grandparent, so the collider
					// must sit two levels below it.
					Transform trn = other.transform.parent.parent;
				Rigidbody rg = trn.GetComponent<Rigidbody>();
				rot1 = transform.eulerAngles;
				rot2 = trn.eulerAngles;
				// If the yaws are within betweenRot, both cars face the same way and the hit
				// strength is their speed difference. Otherwise it is the sum of both speeds.
				if(Mathf.Abs(Mathf.DeltaAngle(rot1.y, rot2.y)) <= betweenRot){
					if(speed>rg.velocity.magnitude){
						speedRange = speed-rg.velocity.magnitude;
					}else{
						speedRange = rg.velocity.magnitude-speed;
					}
					// Near-equal speeds still count as a hit of strength 5.
					if(speedRange < 5){ speedRange = 5;}
					percentVolume = speedRange/maxSpeed;
					// Damage and sound need percentVolume above 0.1. With maxSpeed 40, a speed gap
					// of 8 gives 0.2, which here takes 11 from the chase target's health at factor
					// 55.
					if ((percentVolume*40)>4) {
						if (missionName == "chaseCar"){
							chaseCarManager.AiHealth-=percentVolume*55;
						}
						if (missionName == "chaseCarBoss"){
							chaseCarManager.AiHealth-=percentVolume*20;
						}
						if(!dontColissionWithAI){
							if (missionName == "escapeFromCars"){
								EscapeLevelManager.PlayerHealth-=percentVolume*9;
							}
						}

						HitPlay(percentVolume);
					}
					// In followPoliceCar, any AI contact fails the mission, whatever its strength,
					// unless the level is already complete.
					if (missionName == "followPoliceCar" && !MessangeScreens.completeWindow.GetComponent<LevelComplete>().completedo) {
						failWindow.GetComponent<MissionFailed>().missionFail("hitTarget");
						objectManager.LevelUI.SetActive(false);
						failWindow.SetActive(true);
					}
					frackMax = (int)((speedRange/maxSpeed)*100);
					// directColision records whether the last AI hit was a same-direction one.
					directColision = true;
				}else{
					// Different headings add both speeds: 20 and 15 give 35.
					speedRange = speed+rg.velocity.magnitude;
					percentVolume = speedRange/maxSpeed;
					if ((percentVolume*40)>4) {
						if (missionName == "chaseCar"){
							chaseCarManager.AiHealth-=percentVolume*40;
						}
						if (missionName == "chaseCarBoss"){
							chaseCarManager.AiHealth-=percentVolume*20;
						}
						
						if(!dontColissionWithAI){
							if (missionName == "escapeFromCars"){
								EscapeLevelManager.PlayerHealth-=percentVolume*9;
							}
						}

						HitPlay(percentVolume);
					}
					if (missionName == "followPoliceCar" && !MessangeScreens.completeWindow.GetComponent<LevelComplete>().completedo) {
						failWindow.GetComponent<MissionFailed>().missionFail("hitTarget");
						objectManager.LevelUI.SetActive(false);
						failWindow.SetActive(true);
					}
					frackMax = (int)((speedRange/maxSpeed)*100);
					directColision = false;
				}
				}else if(!waited){
					// Handles the AI hit the same way, but only once the waitCheck delay has
					// expired, and the delay restarts afterwards.
					Transform trn = other.transform.parent.parent;
				Rigidbody rg = trn.GetComponent<Rigidbody>();
				rot1 = transform.eulerAngles;
				rot2 = trn.eulerAngles;
				if(Mathf.Abs(Mathf.DeltaAngle(rot1.y, rot2.y)) <= betweenRot){
					if(speed>rg.velocity.magnitude){
						speedRange = speed-rg.velocity.magnitude;
					}else{
						speedRange = rg.velocity.magnitude-speed;
					}
					if(speedRange < 5){ speedRange = 5;}
					percentVolume = speedRange/maxSpeed;
					if ((percentVolume*40)>4) {
						if (missionName == "chaseCar"){
							chaseCarManager.AiHealth-=percentVolume*40;
						}
						if (missionName == "chaseCarBoss"){
							chaseCarManager.AiHealth-=percentVolume*20;
						}
						
						if(!dontColissionWithAI){
							if (missionName == "escapeFromCars"){
								EscapeLevelManager.PlayerHealth-=percentVolume*9;
							}
						}
						
						HitPlay(percentVolume);
					}
					if (missionName == "followPoliceCar" && !MessangeScreens.completeWindow.GetComponent<LevelComplete>().completedo) {
						failWindow.GetComponent<MissionFailed>().missionFail("hitTarget");
						objectManager.LevelUI.SetActive(false);
						failWindow.SetActive(true);
					}
					frackMax = (int)((speedRange/maxSpeed)*100);
					directColision = true;
				}else{
					speedRange = speed+rg.velocity.magnitude;
					percentVolume = speedRange/maxSpeed;
					if ((percentVolume*40)>4) {
						if (missionName == "chaseCar"){
							chaseCarManager.AiHealth-=percentVolume*40;
						}
						if (missionName == "chaseCarBoss"){
							chaseCarManager.AiHealth-=percentVolume*20;
						}
						
						if(!dontColissionWithAI){
							if (missionName == "escapeFromCars"){
								EscapeLevelManager.PlayerHealth-=percentVolume*9;
							}
						}
						
						HitPlay(percentVolume);
					}
					if (missionName == "followPoliceCar" && !MessangeScreens.completeWindow.GetComponent<LevelComplete>().completedo) {
						failWindow.GetComponent<MissionFailed>().missionFail("hitTarget");
						objectManager.LevelUI.SetActive(false);
						failWindow.SetActive(true);
					}
					frackMax = (int)((speedRange/maxSpeed)*100);
					directColision = false;
				}
				wait = waitTime;
				waited = true;
			}
			}else{
				// Without overlap, AI hits are handled only while the source is silent.
				if(!source.isPlaying){
					Transform trn = other.transform.parent.parent;
				Rigidbody rg = trn.GetComponent<Rigidbody>();
				rot1 = transform.eulerAngles;
				rot2 = trn.eulerAngles;
				if(Mathf.Abs(Mathf.DeltaAngle(rot1.y, rot2.y)) <= betweenRot){
					if(speed>rg.velocity.magnitude){
						speedRange = speed-rg.velocity.magnitude;
					}else{
						speedRange = rg.velocity.magnitude-speed;
					}
					if(speedRange < 5){ speedRange = 5;}
					percentVolume = speedRange/maxSpeed;
					if ((percentVolume*40)>4) {
						if (missionName == "chaseCar"){
							chaseCarManager.AiHealth-=percentVolume*40;
						}
						if (missionName == "chaseCarBoss"){
							chaseCarManager.AiHealth-=percentVolume*20;
						}
						
						if(!dontColissionWithAI){
							if (missionName == "escapeFromCars"){
								EscapeLevelManager.PlayerHealth-=percentVolume*9;
							}
						}
						
						HitPlay(percentVolume);
					}
					if (missionName == "followPoliceCar" && !MessangeScreens.completeWindow.GetComponent<LevelComplete>().completedo) {
						failWindow.GetComponent<MissionFailed>().missionFail("hitTarget");
						objectManager.LevelUI.SetActive(false);
						failWindow.SetActive(true);
					}
					frackMax = (int)((speedRange/maxSpeed)*100);
					directColision = true;
				}else{
					speedRange = speed+rg.velocity.magnitude;
					percentVolume = speedRange/maxSpeed;
					if ((percentVolume*40)>4) {
						if (missionName == "chaseCar"){
							chaseCarManager.AiHealth-=percentVolume*40;
						}
						if (missionName == "chaseCarBoss"){
							chaseCarManager.AiHealth-=percentVolume*20;
						}
						
						if(!dontColissionWithAI){
							if (missionName == "escapeFromCars"){
								EscapeLevelManager.PlayerHealth-=percentVolume*9;
							}
						}
						
						HitPlay(percentVolume);
					}
					if (missionName == "followPoliceCar" && !MessangeScreens.completeWindow.GetComponent<LevelComplete>().completedo) {
						failWindow.GetComponent<MissionFailed>().missionFail("hitTarget");
						objectManager.LevelUI.SetActive(false);
						failWindow.SetActive(true);
					}
					frackMax = (int)((speedRange/maxSpeed)*100);
					directColision = false;
				}
			}
			}
		}
	}
	/// <summary>
	/// Plays the hit clip and vibrates, and does nothing while the player is drowned.
	/// </summary>
	private void HitPlay(float volume0){
		if (!RespawnManager.isDrownded) {
			if (pitchRandom) {
                source.pitch = Random.Range(minPitch, maxPitch);
                
            } else {
                source.pitch = 1;
            }
            if (playAudio)
            {
                if (!PauseMenuOne.Paused)
                {
                    // Volume is half the hit strength times the effects setting. When paused or
                    // with audio off, the clip still plays at zero volume.
                    source.volume = ((volume0 / 2) * GlobalSettings.volumeEffects);
                }
                else
                {
                    source.volume = 0;
                }
            }
            else
            {
                source.volume =0;
            }
            
            
			source.PlayOneShot (hit);
			// Vibration is hit strength times maxVibro, capped at maxVibro and floored: 0.5 with
			// maxVibro 100 gives 50.
			vibro = volume0 * maxVibro;
			if (vibro > maxVibro) {
				vibro = maxVibro;
			}
			vibr = Mathf.FloorToInt (vibro);
			if (GlobalSettings.vibro) {
				VibrationManager.Vibrate (vibr);
			}
		}
	}
	/// <summary>
	/// Shows the sparks only while the hit sound plays, with the particle cap taken from the last
	/// hit's frackMax.
	/// </summary>
	private void hitParticl(){
		if (!RespawnManager.isDrownded) {
			if (source.isPlaying) {
				frack.maxParticles = frackMax;
				HitParticles.SetActive (true);
			} else {
				HitParticles.SetActive (false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		waitchecking ();
		hitParticl ();
		// The next trigger uses the speed sampled in the most recent Update.
		speed = Car.velocity.magnitude;
	}

	/// <summary>
	/// Counts the repeat delay down each frame and allows hits again once it reaches zero.
	/// </summary>
	void waitchecking(){
		if(waitCheck && waited){
			if(wait>0){
				wait-=Time.deltaTime;
			}else{
				waited = false;
				wait = 0;
			}
		}
	}
}
