using UnityEngine;

/// <summary>
/// Holds sky time thresholds, layer masks and a light for toggling by time of day; the methods do
/// nothing yet.
/// </summary>
public class checktimeCullingMask : MonoBehaviour {

	
	public TOD_Sky times;
	
	public float timedeact;
	public float timeact;
	
	
	public LayerMask act;
	public LayerMask deact;
	
	public Light lighto;
	public float timem;

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
