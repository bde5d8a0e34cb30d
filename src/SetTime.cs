/*
 * Drives the sky clock. Start restores GameManager.OpenWorldTime as the hour when the day cycle is
 * on and that value is not zero. Each frame it either lets time run and copies the hour into
 * TimeNow, or stops time and holds the hour at setTimeo.
 */
using UnityEngine;


public class SetTime : MonoBehaviour {

    public TOD_Sky sky;
    public TOD_Time tim;
    public static float TimeNow;
	public float setTimeo;
   
	void Start () {

		if (GlobalSettings.dayCycle && GameManager.OpenWorldTime!=0f) {
		sky.Cycle.Hour = GameManager.OpenWorldTime;
		}

		}
		
	void Update () {

		if(GlobalSettings.dayCycle)
        {
			TimeNow = (sky.Cycle.Hour);
			tim.ProgressTime = true;
		} else
        {
			tim.ProgressTime = false;
			sky.Cycle.Hour =setTimeo;
        }
		}
}
