/*
 * Spawns two balls near this object about once per second: a BallDot copy and a BallRandom copy
 * whose TrackedObject gets a randomly chosen blip shape. Each ball is placed at a random x offset,
 * one unit up and one unit back along z.
 */
using UnityEngine;

public class RandomBallScript : MonoBehaviour {
    public GameObject BallDot;
    public GameObject BallRandom;
    float ballTimer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Frame time builds up until it passes one second. The spawning frame then resets the
        // timer to 0 without adding its own delta.
        if (ballTimer > 1)
        {
            GameObject temp = Instantiate(BallDot);
            // Integer Random.Range excludes the upper bound, so the offset runs from -30 to 29.
            int tempNum = Random.Range(-30,30);
            temp.transform.position = new Vector3(tempNum + this.transform.position.x, this.transform.position.y + 1, this.transform.position.z -1);

            GameObject temp2 = Instantiate(BallRandom);
            int tempNum2 = Random.Range(-30, 30);
            // Random.Range(1, 6) returns 1 to 5, one value per case, so each of the five shapes is
            // equally likely.
            int randType = Random.Range(1, 6);
            switch (randType)
            {
                case 1:
                    // Each assignment needs a TrackedObject component on the BallRandom copy.
                    temp2.GetComponent<TrackedObject>().BlipType = TrackedObject.BlipTypes.Diamond;
                    break;
                case 2:
                    temp2.GetComponent<TrackedObject>().BlipType = TrackedObject.BlipTypes.Dot;
                    break;
                case 3:
                    temp2.GetComponent<TrackedObject>().BlipType = TrackedObject.BlipTypes.Square;
                    break;
                case 4:
                    temp2.GetComponent<TrackedObject>().BlipType = TrackedObject.BlipTypes.Triangle;
                    break;
                case 5:
                    temp2.GetComponent<TrackedObject>().BlipType = TrackedObject.BlipTypes.X;
                    break;
            }
            
            temp2.transform.position = new Vector3(tempNum2+this.transform.position.x, this.transform.position.y + 1, this.transform.position.z -1);
            ballTimer = 0;
        }
        else
        {
            ballTimer += Time.deltaTime;
        }
	}
}
