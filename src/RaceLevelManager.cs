/*
 * Runs a lap race between AI cars and the player. A countdown holds every car still; then, each
 * frame, each car's waypoint index and lap turn into a progress score, the scores are ranked, and
 * the player's place and lap are shown. The player uses the last slot of every per-car array. The
 * player's laps come from a separate chain of visible checkpoints advanced by nextWaypoint.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public class RaceLevelManager : MonoBehaviour
{

    public float maxLaps;
    public float PlayerLap;
    public float[] CurLap;

    public GameObject [] aiWinObj;

    public Text lapText;
    public GameObject playerUI;
    public Ai_LightoCar[] aiCars;
    public Transform[] CarTransforms;
    public int[] currentWaypoints;
    public float changeDist;
    public float[] distances;
    public float[] posDistances;
    public int[] finished;
    public float aiMaxSpeed;
    public Transform PlayerCar;
    public Rigidbody PlayerRigid;
    public float startTime;
    public bool started;

    public Waypoints_Holder holderWaypoints;

    public Material wayOff;
    public Material wayOn;
    public Material wayFinish;

    public Waypoints_Holder aiWaypoints;
    public int pWayCount;
    public int nWay;

    public Transform currentWaypoint;

    public actWindow nextSFX;
    public ArrowTarget targetArrow;

    public float[] positionso;
    public int[] poses;
    public int aiWined;
    public float aiStopinWin;

    public bool failed;
    public GameObject levelFailed;
    public int PlayerPosition;
    public bool wined;

    public actWindow winSfx;
    public GameObject levelComplete;

    public bool showPosition;
    public Text positionText;

    /// <summary>
    /// Sorts positionso, which holds the same values as posDistances, highest first, then gives
    /// each car the 1-based index where its score appears. The last entry of poses is therefore the
    /// player's rank.
    /// </summary>
    void  calculatePositions (){
	if (!wined & !failed) {
			System.Array.Sort(positionso);
			System.Array.Reverse(positionso);
	
		for (int i = 0; i < positionso.Length; i++) {
				for (int j = 0; j < poses.Length; j++) {
						if (posDistances [i] == positionso [j]) {
								poses [i] = j + 1;
						}
				}
		}
		// Adjusts the player's place for finished AI cars. For example, with one AI car finished
		// and the player scoring first, the shown place becomes 2; with four finished it is 5.
		if (aiWined == 0) {
				PlayerPosition = poses [poses.Length - 1];
		}
		if (aiWined == 1) {
				if (poses [poses.Length - 1] == 1) {
						PlayerPosition = 2;		
				} else {
						PlayerPosition = poses [poses.Length - 1];		
				}
		}
		if (aiWined == 2) {
				if (poses [poses.Length - 1] == 2) {
						PlayerPosition = 3;		
				} else {
						PlayerPosition = poses [poses.Length - 1];		
				}
		}
		if (aiWined == 3) {
				if (poses [poses.Length - 1] == 3) {
						PlayerPosition = 4;		
				} else {
						PlayerPosition = poses [poses.Length - 1];		
				}
		}
		if (aiWined == 4) {
				PlayerPosition = 5;		
		}

		if (showPosition) {
				positionText.text = PlayerPosition + "/" + poses.Length;
		} else {
				positionText.text = string.Empty;		
		}	
		lapText.text = PlayerLap + "/" + maxLaps;
	}
    }

    void  nextCarsWaypoints (){
	for (int a = 0; a < CarTransforms.Length; a++) {
			distances [a] = Vector3.Distance (CarTransforms [a].position, aiWaypoints.waypoints [currentWaypoints [a]].transform.position);

			// Each lap counts 1000 and each waypoint 1, minus a small distance term so the car
			// nearer its target ranks higher. Lap 2, waypoint 7 and 50 units away give 2007 - 0.01
			// = 2006.99.
			posDistances [a] = ((CurLap [a] * 1000) + currentWaypoints [a]) - (distances [a] / 5000);
			positionso [a] = ((CurLap [a] * 1000) + currentWaypoints [a]) - (distances [a] / 5000);
			// A car moves on once it is within changeDist. On the last waypoint it wraps to 0 and
			// adds a lap without a distance check, until CurLap reaches maxLaps.
			if (currentWaypoints [a] < aiWaypoints.waypoints.Length - 1) {
					if (distances [a] < changeDist) {
							currentWaypoints [a]++;				
					}
			} else if (CurLap [a] < maxLaps) {
					currentWaypoints [a] = 0; 			
					CurLap [a]++;				
			}else if (a != CarTransforms.Length-1){
				aiWinObj[a].SetActive(true);			
			}
	}
	
    }
    
    public void playerComplete(){
		if (!wined) {
				// Stars follow the final place: 3 for first, 2 for second, 1 otherwise. wined
				// makes this run once and freezes the position display.
				if (PlayerPosition == 1) {
						levelComplete.GetComponent <LevelComplete> ().complete (3, true, true, "Your Position: " + PlayerPosition);						
				}
				if (PlayerPosition == 2) {
						levelComplete.GetComponent <LevelComplete> ().complete (2, true, true, "Your Position: " + PlayerPosition);						
				}
				if (PlayerPosition >= 3) {
						levelComplete.GetComponent <LevelComplete> ().complete (1, true, true, "Your Position: " + PlayerPosition);						
				}
				levelComplete.SetActive(true);
				LevelManager.musicVolume = 0.5f;		
				winSfx.clicksound ();
				wined = true;
		}
	
    
    }
    public void playerLose(){
		if (!failed && !wined && aiCars.Length == 4) {
				// Counts finished AI cars for the next frame's ranking, only when there are
				// exactly four.
				aiWined = finished [0] + finished [1] + finished [2] + finished [3];		
		}	
    }
    public void aiComplete(int number){
		// A finish counts only past the halfway waypoint; with 20 waypoints the index must exceed
		// 10.
		if (finished [number] != 1 && currentWaypoints [number] > aiWaypoints.waypoints.Length - (aiWaypoints.waypoints.Length / 2)) {
				finished [number] = 1;
		}	
    }
    public void aiStoping(){
	// Finished AI cars lose aiStopinWin of speed limit per second, clamped at 0.
	for (int a = 0; a < aiCars.Length; a++) {
			if (finished [a] == 1) {
					if (aiCars [a].maximumSpeed > 0) {
							aiCars [a].maximumSpeed -= Time.deltaTime * aiStopinWin;			
					} else {
							aiCars [a].maximumSpeed = 0;
					}		
			}
	}
    }
    /// <summary>
    /// Hides the checkpoint just passed, shows the next one with the given material, reveals the
    /// one after, and aims the arrow at the new target.
    /// </summary>
    public void wayNexto(int wayDisablo, int wayEnablo,int nextWayEnablo, bool canEnablo, bool canNextEnablo, Material matEnabl){
        GameObject gObjDisablo = holderWaypoints.waypoints[wayDisablo].gameObject;
        GameObject gObjEnablo = holderWaypoints.waypoints[wayEnablo].gameObject;
        GameObject gObjNextEnablo = holderWaypoints.waypoints[nextWayEnablo].gameObject;
        gObjDisablo.SetActive(false);
        gObjDisablo.tag = "wayOff";
        gObjDisablo.GetComponent <MeshRenderer>().material = wayOff;
        if (canEnablo) {
            gObjEnablo.SetActive(true);
            gObjEnablo.tag = "wayOn";
            gObjEnablo.GetComponent <MeshRenderer>().material = matEnabl;
        }
        if (canNextEnablo) {
            gObjNextEnablo.SetActive(true);
        }
        currentWaypoint = gObjEnablo.transform;
        targetArrow.target = gObjEnablo.transform;
        nextSFX.clicksound();
    }
    public void  nextWaypoint (){
        if (nWay < pWayCount - 1) {
            if (nWay < pWayCount - 2) {
                wayNexto(nWay,nWay+1,nWay+2,true,true,wayOn);
            }
            // The second-to-last checkpoint leads to the finish-coloured last one and pre-shows
            // checkpoint 0.
            if (nWay == pWayCount - 2) {
                wayNexto(nWay, nWay + 1, 0, true,true, wayFinish);
            }
            nWay++;
        } else {
            // Wrapping past the last checkpoint counts a lap. With maxLaps 3, the wrap that brings
            // PlayerLap to 4 hides the checkpoint, flags the player finished and completes the
            // level.
            wayNexto(nWay,0,1,true,true, wayOn);
            nWay = 0;
        if (PlayerLap < maxLaps+1) {
			PlayerLap++;
		}
		if (PlayerLap >= maxLaps+1) {
		    currentWaypoint.gameObject.SetActive(false);
			finished [finished.Length-1] = 1;
			playerComplete(); 
		}

        }
    }

    void  Start (){
	pWayCount = holderWaypoints.waypoints.Length;

	for (int a = 0; a < holderWaypoints.waypoints.Length; a++) {
		holderWaypoints.waypoints [a].GetComponent<MeshRenderer> ().material = wayOff;
	}
	holderWaypoints.waypoints [0].GetComponent <MeshRenderer> ().material = wayOn;
        
	// Each array has one slot per AI car plus a final one for the player.
	distances = new float[aiCars.Length+1];
	poses = new int[distances.Length];
	posDistances = new float[distances.Length];
	positionso = new float[distances.Length];
	finished = new int[distances.Length];
	currentWaypoint = holderWaypoints.waypoints [nWay].transform;
	currentWaypoint.gameObject.tag = "wayOn";
	PlayerCar = objectManager.PlayerCar;
        PlayerRigid = PlayerCar.GetComponent <Rigidbody>();
	PlayerRigid.isKinematic = true;
	aiMaxSpeed = 110;
	CarTransforms = new Transform[aiCars.Length+1];
	for (int a = 0; a < aiCars.Length; a++) {
			aiCars [a].maximumSpeed = 0;	
			CarTransforms[a] = aiCars[a].transform;
		}
		CarTransforms[CarTransforms.Length-1] = PlayerCar;
}

    


	void SpeedChange(){
		for (int a = 0; a < aiCars.Length; a++) {
				aiCars [a].maximumSpeed = aiMaxSpeed;
		}
		PlayerRigid.isKinematic = false;
	
	}
    /// <summary>
    /// Scores are refreshed before ranking, so the places shown match this frame's movement.
    /// </summary>
    void  Update (){

	startGame ();

	nextCarsWaypoints ();

	calculatePositions ();
		playerLose();
		aiStoping ();
}

    void  startGame (){
	// When startTime reaches zero, SpeedChange releases all cars once.
	if (!started) {
		if (startTime > 0) {
			startTime -= Time.deltaTime;		
		} else {
			started = true;
			SpeedChange ();		
		}	
	}
    }

}
