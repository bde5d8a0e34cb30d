using UnityEngine;

/// <summary>
/// Parent of the traffic groups: while canSpawn is off, no group switches a car on.
/// </summary>
public class AllHolderWay : MonoBehaviour {

	public bool canSpawn = true;
}
