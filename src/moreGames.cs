/*
 * Opens the url field through Application.OpenURL when the button is clicked.
 */
using UnityEngine;

public class moreGames : MonoBehaviour {

	public string url;

	public void moreGamesClick(){

		Application.OpenURL(url);
	
	}
}
