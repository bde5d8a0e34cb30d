/*
 * Shows the sky's hour as HH:MM text while the day cycle is on and clears the text otherwise.
 * Start deactivates the object, so Update runs only after something activates it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeOfDay : MonoBehaviour {

	public TOD_Sky TodDay;
	public Text text;
	public float hour;
	public float minute;


	void Start () {
		gameObject.SetActive (false);
	}


	void calulateTime()
	{
		// 13.75 gives 13 and 45, shown as 13:45.
		hour = Mathf.Floor (TodDay.Cycle.Hour);
		minute = Mathf.Floor ((TodDay.Cycle.Hour - hour) * 60);
	}

	void textShow()
	{
		if(GlobalSettings.dayCycle)
        {
			// Hours and minutes below 10 get a leading zero.
			if (hour < 10)
            {
				// For example, 9.5 gives hour 9 and minute 30, shown as "09:30".
				if(minute < 10)
					text.text = "0"+hour.ToString("f0")+":0"+minute.ToString("f0");
				else
					text.text ="0"+ hour.ToString("f0")+":"+minute.ToString("f0");
			} else
            {
				if (minute < 10)
					text.text = "" + hour.ToString("f0")+":0" + minute.ToString("f0");
				else
					text.text = "" + hour.ToString("f0")+":" + minute.ToString("f0");
			}
        } else
        {
			text.text = string.Empty;
        }

		}
	
	void Update () {
		calulateTime ();
		textShow ();
		}
}
