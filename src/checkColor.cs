using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Tints an image with one color when it has no sprite and another when it has one.
/// </summary>
public class checkColor : MonoBehaviour {

	public Image img;
	public Color nullo;
	public Color oke;

	// Use this for initialization
	void Awake () {
	
		img = GetComponent<Image>();

	}
	
	// Update is called once per frame
	void Update () {
	
		if (img.sprite == null) {
		
			img.color = nullo;
		}
		else {
		
			img.color = oke;
		}
	
	}

}
