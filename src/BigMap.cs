using UnityEngine;

public class BigMap : MonoBehaviour 
{
    /// <summary>
    /// Public fields, so Unity serializes these references and shows them in the Inspector.
    /// </summary>
    public GameObject adverts;
    public GameObject lamps;
    public GameObject signs;
    public GameObject trees;

	void Start () {
		
	}
	
	void Update () {
		
	}
}
