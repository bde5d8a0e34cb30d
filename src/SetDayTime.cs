/*
 * Sets the sky cycle's hour directly to the value passed in.
 */
using UnityEngine;


public class SetDayTime : MonoBehaviour {

	public TOD_Sky sky;


	public void SetTime(float tim) {
		sky.Cycle.Hour = tim;
		}
}
