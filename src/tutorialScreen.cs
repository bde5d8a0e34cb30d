/*
 * Sets the game-wide flag that the first tutorial window has been shown once this object starts.
 */
using UnityEngine;

public class tutorialScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GameManager.FirstTutorialWindowShowed = true;
    }
    void OnDisable()
    {
        gameObject.SetActive(false);
    }
}
