/*
 * Hides the first two children on the first Update, then waits for objectManager.LevelUI to exist.
 * Once it does, it shows them again, moves itself under LevelUI and destroys this component so the
 * check stops.
 */
using UnityEngine;


public class SetUI : MonoBehaviour {

	public bool hided;
	// Use this for initialization
	void Awake () {
	
		}
	
	// Update is called once per frame
	void Update () {

		if (!hided) {

			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
			hided = true;

		}

		if (objectManager.LevelUI != null)
        {
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(true);
			transform.parent = objectManager.LevelUI.transform;
			Destroy (this);
		}

		}
}
