/*
 * Chooses a layout by screen aspect ratio: it either activates one of two loading windows or moves
 * this object to one of two x positions.
 */
using UnityEngine;

public class ScreenCheck : MonoBehaviour {
    public Vector2 screenSize;
    public float consta;
    public bool square;
    public GameObject[] windowsLoading;
    public bool positoChange;
    public float[] posx;
	// Use this for initialization
	void Awake () {
        if (positoChange) {
            posx[0] = 11;
        }
	}
    void OnEnable() {
        screenSize = new Vector2(Screen.width, Screen.height);
        consta = screenSize.x / screenSize.y;
        // Width over height below 1.55 counts as square; 1024x768 gives 1.33 (square) and
        // 1920x1080 gives 1.78.
        if (consta < 1.55f) {
            square = true;
        }
        if (!positoChange) {
            if (!square) {
                windowsLoading[0].SetActive(true);
            } else {
                windowsLoading[1].SetActive(true);
            }
        } else {
            if (!square) {
                transform.localPosition = new Vector3(posx[0], transform.localPosition.y, transform.localPosition.z);
            } else {
                transform.localPosition = new Vector3(posx[1], transform.localPosition.y, transform.localPosition.z);
            }
        }        
    }
}
