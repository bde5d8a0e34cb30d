/*
 * Runs a checkpoint level against a countdown. The player passes the holder's waypoints in order,
 * each one adding time, while a static score builds up through addScore. Start marks the first
 * waypoint and points the arrow and both maps at it. Update counts down and fails the level at
 * zero. nextWaypoint swaps checkpoints and, after the last one, calls playerComplete, which grades
 * the score as one to three stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class stuntmanLevelManager : MonoBehaviour {

	public Waypoints_Holder holderWaypoints;
	public Material wayOff;
	public Material wayOn;
	public Material wayFinish;
	public int nWay;
	public Transform currentWaypoint;
	public actWindow nextSFX;

	public ArrowTarget targetArrow;
	public CalculatePosition miniMapPos;
	public CalculatePosition bigMapPos;

	public InstantiateTextAdd timeAddInstText;
	public InstantiateTextAdd scoreAddInstText;

	/// <summary>
	/// Static copies of inspector references let the static addScore reach them, so Start must run
	/// before any addScore call.
	/// </summary>
	public static InstantiateTextAdd scoreAddInstTextStatic;

	public float timeAdd;
	public float timeLeft;
	public Text timeLeftText;
	public Text scoreText;
	public static int scoreADD;
	public static int scoreAll;
	public int score;

	public float star3score;
	public float star2score;

	public bool failed;
	public bool wined;

	public actWindow winSfx;

	public GameObject levelComplete;

	public static actWindow scoreAddSfx;

	public actWindow scoreaddsfx;


	// Use this for initialization
	void Start () 
	{

	

		currentWaypoint = holderWaypoints.waypoints[nWay].transform;

		targetArrow.target = currentWaypoint;

		miniMapPos.OwnerObj = currentWaypoint;

		bigMapPos.OwnerObj = currentWaypoint;
		
		currentWaypoint.gameObject.tag = "wayOn";
		currentWaypoint.GetComponent<MeshRenderer>().material = wayOn;


		// scoreAll is static, so it is reset here rather than carried over from an earlier level.
		scoreAll = 0;

		scoreAddSfx = scoreaddsfx;

		scoreAddInstTextStatic = scoreAddInstText;

	}
	
	// Update is called once per frame
	void Update () 
	{

		levelFail ();

		// score mirrors the static total each frame for display and grading.
		score = scoreAll;

	}

	public static void addScore (int score)
	{
		scoreAll += score;
		scoreAddInstTextStatic.InstantiateText ("+" + score + " score");

		scoreAddSfx.clicksound ();
	}

	void levelFail ()
	{
		if (!wined) {	
			if (timeLeft > 0f) {
				timeLeft -= Time.deltaTime;
				
				timeLeftText.text = "Timer: " + timeLeft.ToString ("f0");
				
				scoreText.text = "Score : " + score;
				
			} else{
				// The failed flag makes the fail screen open only once, and it also blocks
				// nextWaypoint.
				if (!failed) {
					objectManager.LevelUI.SetActive (false);
					MessangeScreens.failWindow.GetComponent<MissionFailed> ().missionFail ("timeIsUp");
					MessangeScreens.failWindow.SetActive (true);
					LevelManager.musicVolume = 0.5f;
					failed = true;
				}
					
			}
		}
		
	}

	public void nextWaypoint ()
	{

		if (!failed) {	

			// For any waypoint but the last: add timeAdd seconds, retire the current marker and
			// activate the next one. The final marker gets the wayFinish material.
			if (nWay < holderWaypoints.waypoints.Length - 1) {

				timeLeft += timeAdd;
				timeAddInstText.InstantiateText ("+"+timeAdd+" s");


				currentWaypoint.gameObject.SetActive (false);
				currentWaypoint.GetComponent<MeshRenderer>().material = wayOff;
				currentWaypoint.gameObject.tag = "wayOff";

				nWay++;

				currentWaypoint = holderWaypoints.waypoints [nWay].transform;
		
				currentWaypoint.gameObject.tag = "wayOn";

		
				if (nWay < holderWaypoints.waypoints.Length - 1) {
					currentWaypoint.GetComponent<MeshRenderer>().material = wayOn;
				} else {
					currentWaypoint.GetComponent<MeshRenderer>().material = wayFinish;
				}
		
				currentWaypoint.gameObject.SetActive (true);

				nextSFX.clicksound ();

				targetArrow.target = currentWaypoint;
	
				miniMapPos.OwnerObj = currentWaypoint;
	
				bigMapPos.OwnerObj = currentWaypoint;

			} else {
				currentWaypoint.gameObject.SetActive (false);
				playerComplete ();
			}

		}
		
	}

	public void playerComplete ()
	{
		if (!wined) {

			// Completion counts only while time is left. With star3score 1000 and star2score 500,
			// a score of 1200 gives 3 stars, 700 gives 2 and 300 gives 1.
			if (timeLeft > 0f) {

				if (score >= star3score) {
					levelComplete.GetComponent<LevelComplete> ().complete (3, true, true, "Your Score: "+ score);
				}
			
				if (score >= star2score & score < star3score) {
					levelComplete.GetComponent<LevelComplete> ().complete (2, true, true,  "Your Score: "+ score);
				}
			
				if (score < star2score) {
					levelComplete.GetComponent<LevelComplete> ().complete (1, true, true,  "Your Score: "+ score);
				}

				levelComplete.SetActive (true);
			

				LevelManager.musicVolume = 0.5f;
				winSfx.clicksound ();
				wined = true;

			}
		}
	}
}
