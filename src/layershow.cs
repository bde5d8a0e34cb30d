using UnityEngine;

public class layershow : MonoBehaviour {

	public int lt;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Sets the layer again every frame, so any other script that changes this object's layer
		// is overwritten.
		this.gameObject.layer = lt;	
	}
}
