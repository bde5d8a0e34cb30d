/*
 * Moves a camera through a list of viewpoints on a timer. Start registers this transform with
 * HideProps and loads the timer. Each Update sets the far clip plane from the distance setting and
 * slides the parent along x while the timer runs. When the timer ends, the camera jumps to the
 * next entry of pos, wrapping back to 0.
 */
using UnityEngine;

public class TimeChangePos : MonoBehaviour {

	public TOD_Sky sky;
	public Transform[] pos;
	public float[] skyTime;
	public float changeTime;
	public float timeNow;
	public int cur;
	public int curTime;
	public float speedMove;
	public float speedn;
	public bool plusMoove;
	public float posion;
	
	void Start () {
		HideProps.playerCar = transform;
		HideProps.menu = false;
		timeNow = changeTime;
		speedMove = 1;
	}

	void chango()
	{

		if (GlobalSettings.cameraFarDistance == GlobalSettings.minfar)
			GetComponent<Camera>().far = 1500;
		else
			GetComponent<Camera>().far = 2500;


		if(timeNow > 0)
        {
			timeNow -= Time.deltaTime;

			if (plusMoove)
				speedn = speedMove;
			else
				speedn = -speedMove;

			// posion keeps adding up between viewpoints, so speedMove 1 over a changeTime of 5
			// moves the parent 5 units along x.
			posion += Time.deltaTime*speedn;

			transform.parent.position = new Vector3(posion,0,0);

		}
		else
        {
			nextPos();
		}
	}


	void nextPos()
	{
		
		if (cur < pos.Length-1)
			cur += 1;
		else
			cur = 0;


		// Only viewpoint 2 slides toward positive x, and every other viewpoint slides toward
		// negative x.
		if(cur == 2)
        {
			plusMoove = true;
		} else
			plusMoove = false;

		transform.position = pos[cur].position;
		transform.rotation = pos[cur].rotation;
		timeNow = changeTime;
	}


	void Update () {
		chango ();
		}
}
