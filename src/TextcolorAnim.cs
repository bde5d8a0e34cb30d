/*
 * While changeColor is set, fades the text in each frame by raising alpha a at speedAdd per second
 * until it reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextcolorAnim : MonoBehaviour {


	public bool changeColor;
	public Color colr;
	public float a;
	public Text texto;
	public float speedAdd;

	public void changeColr()
	{
		if (changeColor) {
			// The color is assigned before its alpha is updated, so the text shows the alpha from
			// the previous frame.
			texto.color = colr;
			colr.a = a;
			if (a < 1)
				a += Time.deltaTime*speedAdd;
		}
	}

    void Start () {
	
		}

	void Update () {
		changeColr ();
		}
}
