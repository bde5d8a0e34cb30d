/*
 * Drives a garage screen where each child object is one car. Only the child at index car is active
 * and its block colored, while three stat bars glide toward that car's values. The starting index
 * comes from the saved player car, and the Next and Previous buttons wrap around the child count.
 */
using UnityEngine;
using UnityEngine.UI;

public class GarageCars : MonoBehaviour {
	public int car;
	public int lengthCams;

    public Image[] blocks;
    public Color act;
    public Color deact;
    public actWindow sfx;
	[Space(50)]
	public RectTransform AccelerationBar;
	public RectTransform SpeedBar;
	public RectTransform HandlingBar;
	public float acceleration;
	public float speed;
	public float handling;
	public float[] stats1;
	public float[] stats2;
	public float[] stats3;
	public float changeSpeed;
	public float refa1;
	public float refa2;
	public float refa3;

	private void calculateStats(){
		int k = -100;
		// SmoothDamp eases each stat toward the selected car's value over about changeSpeed
		// seconds. The ref fields carry each stat's velocity between frames.
		acceleration = Mathf.SmoothDamp (acceleration, stats1 [car], ref refa1, changeSpeed);
		speed = Mathf.SmoothDamp (speed, stats2 [car], ref refa2, changeSpeed);
		handling = Mathf.SmoothDamp (handling, stats3 [car], ref refa3, changeSpeed);
		// Bars are offset along x from -100, so a stat of 60 places the bar at -40.
		AccelerationBar.localPosition = new Vector3 (k+acceleration, AccelerationBar.localPosition.y, AccelerationBar.localPosition.z);
		SpeedBar.localPosition = new Vector3 (k+speed, SpeedBar.localPosition.y, SpeedBar.localPosition.z);
		HandlingBar.localPosition = new Vector3 (k+handling, HandlingBar.localPosition.y, HandlingBar.localPosition.z);
	}
	void Awake () {
		car = GameManager.PlayerCar;
		lengthCams = transform.childCount;
	}


    public void NextCamera()
    {
        if (car != lengthCams - 1)
        {
            car += 1;

        }
        else
            car = 0;

        sfx.clicksound();

    }
	public void PreviosCamer(){
		if (car != 0)
        {
            car -= 1;

        }
        else
            car = lengthCams-1;
        sfx.clicksound();
    }

	// Update is called once per frame
	void Update () {
		calculateStats ();
		// blocks and the stat arrays are indexed by child index, so they need an entry for every
		// child.
		for (int i = 0; i < transform.childCount; i++)
        {
            if (i==car)
            {
                transform.GetChild(i).gameObject.SetActive(true);
                blocks[i].color = act;
            }
            else{
                transform.GetChild(i).gameObject.SetActive(false);
               blocks[i].color = deact;
            }
        }
	}
}
