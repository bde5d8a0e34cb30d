/*
 * Shows a star rating of up to three. Start reads the count from the parent LevelComplete or from
 * GameManager.levelStars; missionNumber is 1-based, so mission 1 reads index 0. SetStars then
 * shows the matching on and off stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsComplete : MonoBehaviour {

	public bool CompleteWindow;
	public int missionNumber;
	public int starsComplete;
	[Space(5)]
	public GameObject[] starsOn;
	public GameObject[] starsOff;

	void Start () {

		if (!CompleteWindow)
			starsComplete = GameManager.levelStars [missionNumber - 1];
		else 
			starsComplete =transform.parent.GetComponent<LevelComplete>().starso;


		SetStars ();
	}
	
	public void SetStars()
    {
		// For starsComplete 2 this gives on, on, off. Any value of 3 or more shows three stars,
		// and 0 or less shows none.
		for(int i = 0;i<3 ;i++)
        {
			if (i < starsComplete) {

				starsOn [i].SetActive (true);
				starsOff [i].SetActive (false);
			} else {
				starsOn [i].SetActive (false);
				starsOff [i].SetActive (true);
			}
        }
    }
}
