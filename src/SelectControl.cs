/*
 * Holds control-scheme objects and two pedal positions, with no methods.
 */
using UnityEngine;

public class SelectControl : MonoBehaviour {
    public GameObject tiltControl;
    public GameObject buttonsControl;
    public Transform pedal;
    public Transform pos1;
    public Transform pos2;
}
