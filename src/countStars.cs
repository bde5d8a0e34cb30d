using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's total star count, refreshed every frame.
/// </summary>
public class countStars : MonoBehaviour {

	public Text texto;

	// Use this for initialization
	void Awake () {
	
		texto = GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {

		texto.text = GameManager.HaveStars.ToString();
	}
}
