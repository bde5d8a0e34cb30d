using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a UI text in and slides it upward to maxPosY, then destroys its game object once
/// DestroyTime has counted down.
/// </summary>
public class animoText : MonoBehaviour {
	public RectTransform recto;
	public Text texto;
	public Color col;
	public float colA;
	public float colSpeed;
	public float posY;
	public float maxPosY;
	public float posSpeed;
	public float DestroyTime;

	// Update is called once per frame
	void Update () {
		// The color is applied before its alpha is updated, so the text shows the previous frame's
		// alpha. Alpha is capped at 1 and height at maxPosY.
		texto.color = col;
		col.a = colA;
		recto.localPosition = new Vector3 (recto.localPosition.x, posY, recto.localPosition.z);
		if (posY < maxPosY) {
			posY += Time.deltaTime * posSpeed;
		} else {
			posY = maxPosY;
		}
		if (colA < 1) {
			colA += Time.deltaTime*colSpeed;
		} else {
			colA = 1;
		}
		if (DestroyTime > 0) {
			DestroyTime -= Time.deltaTime;
		} else 
		{
			Destroy (gameObject);
		}
	}
}
