using UnityEngine;

public class nextWaypoint : MonoBehaviour {

    public bool isFinish;
	public int AIn; //айдишник для ии

	/// <summary>
	/// The finish trigger reports AI arrivals; any other trigger advances the player's waypoint.
	/// </summary>
	void OnTriggerEnter(Collider other){
        if (isFinish) {
            if (other.gameObject.tag == "CarAI") {
			
                // AIn 1 to 4 pairs with box names aiBox1 to aiBox4 and maps to the zero-based
                // index 0 to 3, so only the matching AI counts here.
                if (AIn == 1 && other.name == "aiBox1") {//если машинка с таким боксом, игнорировать нах, чтобы не реагировали на всех ИИ
				    transform.parent.GetComponent<NextWaypointOwn>().raceManager.aiComplete (0);
			    }

			    if (AIn == 2 && other.name == "aiBox2") {//если машинка с таким боксом, игнорировать нах, чтобы не реагировали на всех ИИ
				    transform.parent.GetComponent<NextWaypointOwn>().raceManager.aiComplete (1);
			    }

			    if (AIn == 3 && other.name == "aiBox3") {//если машинка с таким боксом, игнорировать нах, чтобы не реагировали на всех ИИ
				    transform.parent.GetComponent<NextWaypointOwn>().raceManager.aiComplete (2);
			    }

			    if (AIn == 4 && other.name == "aiBox4") {//если машинка с таким боксом, игнорировать нах, чтобы не реагировали на всех ИИ
				    transform.parent.GetComponent<NextWaypointOwn>().raceManager.aiComplete (3);
			    }
            }
		} else {
			// Only an active waypoint (tagged "wayOn") reacts to the player's HitBox.
			if(other.gameObject.tag == "HitBox")
				if (this.gameObject.tag == "wayOn") {
					// The owner can sit on the parent or the grandparent; the grandparent must
					// have it if the parent does not.
					if (transform.parent.GetComponent<NextWaypointOwn>()) {
						transform.parent.GetComponent<NextWaypointOwn> ().nextOne ();
					} else {
						transform.parent.parent.GetComponent<NextWaypointOwn> ().nextOne ();
					}
				}
		}
	}
}
