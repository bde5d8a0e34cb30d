/*
 * Moves this UI element back and forth along its local x axis without end, starting from its
 * position at Awake.
 */
using UnityEngine;

public class posAnima : MonoBehaviour {
    public RectTransform recto;
    public float speed;
    public float altitude;
    public float posMax;
    public float posMin;
    public float pos;
    public bool adding;
    // Use this for initialization
    void Awake () {
        // These values replace any set in the Inspector. With altitude 30 the range runs from 1.2
        // below the start x (30 / 25) to 30 above it, covered at 40 units per second.
        altitude = 30f;
        speed = 40f;
        recto = GetComponent<RectTransform> ();
        pos = recto.localPosition.x;
        posMax = pos + altitude;
        posMin = pos - altitude / 25;
        adding = true;
    }
	
	// Update is called once per frame
	void Update () {
        // Applies the previous frame's pos before stepping, so a step that passes a bound is shown
        // for one frame before the clamp below pulls it back.
        recto.localPosition = new Vector3(pos, recto.localPosition.y, recto.localPosition.z);
        if (adding)
        {
            if (pos < posMax)
            {
                pos += Time.deltaTime * speed;
            }
            else
            {
                pos = posMax;
                adding = false;
            }
        }
        else
        {
            if(pos > posMin)
            {
                pos -= Time.deltaTime * speed;
            }
            else
            {
                pos = posMin;
                adding = true;
            }
        }
	}
}
