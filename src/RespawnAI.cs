/*
 * Puts this car back on the checkpoint behind the player's current one when it is slow and far
 * from the player, then blocks further respawns for a cooldown. calulato detects the case and
 * respawns; waitSpawn counts the cooldown down.
 */
using UnityEngine;

public class RespawnAI : MonoBehaviour {

    public EscapeLevelManager levelManager;
    public Waypoints_Holder wayhold;
    public Transform currentSpawn;
    public Vector3 addPos;
    public Rigidbody rigid;
    public Transform playerCar;
    public float minSpeed;
    public float minDist;
    public float speed;
    public float dist;
    public float waitNextRespawn;
    public float waitNowTime;
    public bool respawned;

	// Use this for initialization
	void Start () {
        rigid = GetComponent <Rigidbody>();
        wayhold = levelManager.holderWaypoints;
        playerCar = objectManager.PlayerCar;
	}
    void waitSpawn() {
        if (respawned) {
            if (waitNowTime > 0) {
                waitNowTime -= Time.deltaTime;
            } else {
                waitNowTime = waitNextRespawn;
                respawned = false;
            }
        }
    }
    void spawn() {
        
        if (levelManager.nWay > 0) {
            currentSpawn = wayhold.waypoints[levelManager.nWay - 1].transform;
        } else {
            currentSpawn = wayhold.waypoints[0].transform;
        }
        transform.position = currentSpawn.position;
        // Only the checkpoint's heading is kept, so the car lands upright.
        transform.eulerAngles = new Vector3(0,currentSpawn.eulerAngles.y,0);
    }
    void calulato() {
        dist = Vector3.Distance(playerCar.position, transform.position);
        speed = rigid.velocity.magnitude;
        // Both conditions must hold, and the respawned flag stops a repeat every frame until
        // waitSpawn clears it.
        if (dist > minDist && speed < minSpeed && !respawned) {
            spawn();
            respawned = true;
        }
    }
	// Update is called once per frame
	void Update () {
        calulato();
        waitSpawn();
	}
}
