/*
 * Pauses by setting Time.timeScale to 0 and swapping the player UI for the pause panel, and
 * resumes in reverse; the static Paused flag is shared with PreCloseScreen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




public class PauseMenuOne : MonoBehaviour
{
    public GameObject UIPlayer;
	public GameObject PauseMain;
	public actWindow sfx;
	public static bool Paused;
	
	/// <summary>
	/// Registers with PreCloseScreen only when AdmobAndSoOn exists.
	/// </summary>
	void Awake(){
			if (GameObject.Find ("AdmobAndSoOn")) {
				PreCloseScreen.pauseMen = this;
			}
	}
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1.0f;
		Paused = false;

    }
	
	public void Pause(){
		sfx.clicksound ();
		Time.timeScale = 0f;
		UIPlayer.SetActive (false);
		PauseMain.SetActive (true);
		Paused = true;
	}
	public void Resume(){
		Paused = false;
		sfx.clicksound ();
		Time.timeScale = 1.0f;
		UIPlayer.SetActive (true);
		PauseMain.SetActive (false);
	}

    void Update()
    {
		
		
        
    }
	
	
}
