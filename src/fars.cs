using UnityEngine;

public class fars : MonoBehaviour {

	public TOD_Sky daySys;
	public GameObject farsObj;

	public bool enabl;

	public float enableTime;
	public float disableTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Headlights turn off only strictly between disableTime and enableTime, e.g. hours 7..19;
		// they stay on at the exact boundary hours.
		if (daySys.Cycle.Hour > disableTime & daySys.Cycle.Hour < enableTime) {
		
			enabl = false;		
		
		}
		else 
		{
		
			enabl = true;
		
		}
		
		farsObj.SetActive(enabl);
		
	}
}
