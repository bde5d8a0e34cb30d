/*
 * Switches a blocking collider between stop and go phases on timers. Awake picks the starting
 * phase, or random durations and a random phase, and loads the matching countdown. Each Update
 * runs both countdowns, enables the collider only while stopped, and can tint the first material
 * to match.
 */
using UnityEngine;

public class StopCarsObject : MonoBehaviour {

	public bool stopOnStart;
    public bool changeColor;
    public MeshRenderer mesho;
    public Color stopColor;
    public Color goColor;
    public float timeToStop;
	public float curtts;
	public float timeOnStop;
	public float curtos;
	public bool stop;
    public bool RandomTest;
    public float RandomMin;
    public float RandomMax;
    public BoxCollider col;

	void Awake () {
        if (RandomTest)
        {
            timeToStop=Random.Range(RandomMin, RandomMax);
            timeOnStop=Random.Range(RandomMin, RandomMax);

            int a = Random.Range(0, 2);

            if (a == 0)
                stop = false;
            else
                stop = true;

        }

        col = GetComponent<BoxCollider>();

		 // && binds tighter than ||, so this reads stopOnStart || (RandomTest && stop).
		 if (stopOnStart || RandomTest && stop) {		
			stop =true;
			curtos = timeOnStop;
		} else {
			stop =false;
			curtts=timeToStop;
		}
	}

	void calculateWaitStop()
    {
		if (!stop) {
		
		// The go countdown runs only while curtos is zero. When curtts runs out it is set to
		// exactly zero and the stop timer is loaded, so timeToStop 3 gives three seconds of go.
		if (curtos == 0) {		

			if (curtts > 0) {

				curtts -= Time.deltaTime;

			} else {
				curtts = 0;
				stop = true;
				curtos = timeOnStop;
			}		
		
		}	
	}
	
	}

	void calculateWaitGo()
    {
		if (stop) {
		

		// This mirrors calculateWaitStop: the stop countdown runs only while curtts is exactly
		// zero, then reloads curtts.
		if (curtts == 0) {			

			if (curtos > 0) {

				curtos -= Time.deltaTime;
			} else {
				curtos = 0;
				curtts = timeToStop;
				stop = false;
			}		

		}	
	}	
	
	}

	void Update () {

		calculateWaitStop ();
		calculateWaitGo ();
		col.enabled = stop;

        if (changeColor)
        {

            if (stop)
                mesho.materials[0].color = stopColor;
            else
                mesho.materials[0].color = goColor;

        }
	}
}
