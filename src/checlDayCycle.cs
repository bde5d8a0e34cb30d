/*
 * In Awake, turns siren1 on and siren2 and the headlight off, then aligns two child UI elements
 * with their counterparts on the newui singleton.
 */
using UnityEngine;

public class checlDayCycle : MonoBehaviour {

	public GameObject siren1;
	public GameObject siren2;
	public GameObject headlight;

	// Use this for initialization
	void Awake () {

		siren1.SetActive(true);
		siren2.SetActive(false);
		headlight.SetActive(false);

		
		// transform.Find matches direct children by name, and newui.Instance must already be set
		// when this Awake runs.
		transform.Find("CameraSwitch").GetComponent<RectTransform>().anchoredPosition = newui.Instance.cameraSwitch.GetComponent<RectTransform>().anchoredPosition;
		transform.Find("LevelReset").GetComponent<RectTransform>().anchoredPosition = newui.Instance.levelreset.GetComponent<RectTransform>().anchoredPosition;
		
		
		}

	// Update is called once per frame
	void Update () {
	}
}
