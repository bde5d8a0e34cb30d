/*
 * Runs a chase in which the player must stop an AI car, either by draining its health until it
 * halts near the player or by blocking it in place for a while, and then awards one to three
 * stars. Each frame Update calls stopCar and then blockWayStop. Either one can set wined, and the
 * star branch then runs once. AiHealth is static, so every instance shares it. In TimeLeftMode,
 * times counts down and the fail window opens when it runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;


public class chaseCarManager : MonoBehaviour {

	public static bool isLevel;
	public bool islevelo;

	public Transform playerCar;

	public Rigidbody Aicar;
	public MeshRenderer targetFix;
	public float dist;

	public float distancWin;
	
	public Ai_LightoCar lightoCar;

	public GameObject smoke;
	
	public float stopSpeed;
	public float minSpeed;
	public bool stoping;

	public static float AiHealth;
	public RectTransform healthBar;

	public float times;

	public Text timeText;

	
	public float star3Time;
	public float star2Time;

	public bool wined;
	public bool starto;

	public actWindow winSfx;
	
	public GameObject levelComplete;

	public bool TimeLeftMode;

	public bool failed;

	
	public Text failTime;
	public float failTimeo;
	public float maxFailTimeo;

	public bool blockway;

	// Use this for initialization

	void Awake() {
	
		// Static fields survive scene loads in Unity, so health is reset to full here.
		AiHealth = 100;
	
		isLevel = islevelo;
	
		lightoCar = Aicar.GetComponent<Ai_LightoCar>();
	
	}

	void Start() {

		playerCar = objectManager.PlayerCar;

	}

	void blockWayStop() {
	
		if (Aicar.velocity.magnitude < minSpeed) {
		
			// Blocking needs the AI car nearly stopped and dist below distancWin / 1.5; for
			// example, distancWin 15 means within 10 units. dist is written by stopCar, which
			// Update calls first.
			if (dist < distancWin / 1.5f) {
			
				blockway = true;
			
			}
			else {
			
				blockway = false;
			
			}

		}
		else 
		{
			blockway = false;
		}
	
	
		if (blockway) {
			
			// failTimeo counts down only while the block holds, and reaching zero counts as a win.
			if (failTimeo > 0) {
			
				failTimeo -= Time.deltaTime;		
				failTime.text = failTimeo.ToString("f0");
			
			}
			else if (!wined) {
			
						wined = true;
						winSfx.clicksound();
						
						smoke.SetActive(true);
		
			}
		
		}
		else 
		{
			// Breaking the block clears the label and restores the full countdown.
			failTime.text = string.Empty;
			failTimeo = maxFailTimeo;
		}
	
	}

	void stopCar() {
	
		dist = Vector3.Distance(lightoCar.transform.position, playerCar.position);
		
		// Stopping starts only once health drops below zero, not at exactly zero.
		if (AiHealth < 0) {
		
			stoping = true;
			
		}
		
		if (stoping && !wined) {
		
			if (!smoke.active) {
			
				smoke.SetActive(true);
			
			}
			
			// maximumSpeed falls by stopSpeed per second; for example, 100 at stopSpeed 50 reaches
			// zero in 2 s.
			if (lightoCar.maximumSpeed > 0) {
				
				lightoCar.maximumSpeed -= Time.deltaTime * stopSpeed;
				
			}
			else 
			{
				
				lightoCar.maximumSpeed = 0;
										
				// After the AI car has fully stopped, the win also needs the player within
				// distancWin and targetFix visible to some camera.
				if (dist < distancWin && targetFix.isVisible) {
					
					wined = true;
					winSfx.clicksound();
					
				}
				
			}

		}
		
	}

	
		void levelFail() {
		
			// Once a win is set, the countdown freezes. The failed flag makes the fail screen open
			// only once.
			if (!wined) {
			
				if (times > 0) {
			
					times -= Time.deltaTime;
			
					timeText.text = "Timer: " + times.ToString("f0");
				
				}
				else if (!failed) {
				
				objectManager.LevelUI.SetActive(false);
				MessangeScreens.failWindow.GetComponent<MissionFailed>().missionFail("timeIsUp");
				MessangeScreens.failWindow.SetActive(true);
				LevelManager.musicVolume = 0.5f;

				failed = true;
				
				}

			}
		
		}

		// Update is called once per frame
		void Update() {
	
			stopCar();
			blockWayStop();
	
			// Slides the bar left as health drops: 100 puts it at x 0 and 40 puts it at x -60.
			healthBar.localPosition = new Vector2(-100 + AiHealth, 0);

			if (!TimeLeftMode) {
			
				times += Time.deltaTime;
			
				timeText.text = "Time: " + times.ToString("f0");
		
			}
			else 
			{
			
				levelFail ();
			
			}

			if (wined && !starto) {
			
				if (!TimeLeftMode) {
				
				
				// Counting up, lower is better. With star3Time 60 and star2Time 90, a time of 75
				// earns 2 stars.
				if (times < star3Time) {
								
					levelComplete.GetComponent<LevelComplete>().complete(3,true,true,"Your Time: " + times.ToString("f0") + " s");
				}
				else if (times < star2Time) {
								
					levelComplete.GetComponent<LevelComplete>().complete(2,true,true,"Your Time: " + times.ToString("f0") + " s");
				}
				else {
					
					levelComplete.GetComponent<LevelComplete>().complete(1,true,true,"Your Time: " + times.ToString("f0") + " s");
				}
				
			
				}
				else {
				
				
					// Counting down, times is the time left, so higher is better. With star3Time
					// 30 and star2Time 15, 20 seconds left earns 2 stars.
					if (times >= star3Time) {
					
						
				
						levelComplete.GetComponent<LevelComplete>().complete(3,true,true,"Time Left: " + times.ToString("f0") + " s");
					}

					if (times >= star2Time & times < star3Time) {
				
						levelComplete.GetComponent<LevelComplete>().complete(2,true,true,"Time Left: " + times.ToString("f0") + " s");
				
					}

					if (times < star2Time) {
				
						levelComplete.GetComponent<LevelComplete>().complete(1,true,true,"Time Left: " + times.ToString("f0") + " s");
					}
					
				
				}
					levelComplete.SetActive(true);
					
				// starto keeps the completion screen from being triggered again on later frames.
				starto = true;
				
			}	
			
			}

}
