/*
 * Runs a checkpoint race timed upward. Start marks the first waypoint and aims the arrow and both
 * maps at it. Update adds elapsed time until the level is won. nextWaypoint swaps markers in order
 * and, after the last one, calls playerComplete, which grades the time as one to three stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class timeRaceLevelManager : MonoBehaviour
{
	
	public Waypoints_Holder holderWaypoints;
	public Material wayOff;
	public Material wayOn;
	public Material wayFinish;
	/// <summary>
	/// Index of the active checkpoint. It can start above 0 if set in the inspector.
	/// </summary>
	public int nWay;
	public Transform currentWaypoint;
	public actWindow nextSFX;

	public ArrowTarget targetArrow;
	public CalculatePosition miniMapPos;
	public CalculatePosition bigMapPos;
	
	public float timeLeft;
	public Text timeLeftText;

	public float star3time;
	public float star2time;
	
	public bool failed;
	public bool wined;
	
	public actWindow winSfx;
	
	public GameObject levelComplete;
	
	
	// Use this for initialization
	void Start () 
	{
	
	
		
		currentWaypoint = holderWaypoints.waypoints[nWay].transform;
		
		targetArrow.target = currentWaypoint;
		
		miniMapPos.OwnerObj = currentWaypoint;
		
		bigMapPos.OwnerObj = currentWaypoint;
		
		currentWaypoint.gameObject.tag = "wayOn";
		currentWaypoint.GetComponent<MeshRenderer>().material = wayOn;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		levelFail ();
		
	}
	
	
	void levelFail ()
	{
		if (!wined) {	

			// timeLeft holds elapsed seconds here and only grows. It is rounded to whole seconds
			// for display.
			timeLeft += Time.deltaTime;
				
			timeLeftText.text = "Time: " + timeLeft.ToString ("f0");			
		}
		
	}
	
	public void nextWaypoint ()
	{
		
		if (!failed) {	
			
			// Each non-final pass hides the reached marker, tags it wayOff and shows the next one.
			// The final marker gets wayFinish.
			if (nWay < holderWaypoints.waypoints.Length - 1) {
				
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


				// Lower is better. With star3time 60 and star2time 90, 55 s gives 3 stars, 75 s
				// gives 2 and 100 s gives 1.
				if (timeLeft <= star3time) {
					levelComplete.GetComponent<LevelComplete> ().complete (3, true, true, "Your Time: "+ timeLeft.ToString("f0")+" s");
				}
				
				if (timeLeft <= star2time & timeLeft > star3time) {
					levelComplete.GetComponent<LevelComplete> ().complete (2, true, true,  "Your Time: "+ timeLeft.ToString("f0") + " s");
				}
				
				if (timeLeft > star2time) {
					levelComplete.GetComponent<LevelComplete> ().complete (1, true, true,  "Your Time: "+ timeLeft.ToString("f0") + " s");
				}
				
				levelComplete.SetActive (true);

			
				LevelManager.musicVolume = 0.5f;
				winSfx.clicksound ();
				// wined stops the clock in levelFail and keeps a repeated call from reopening the
				// completion screen.
				wined = true;

			
		}
	}
}
