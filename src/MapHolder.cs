/*
 * Publishes the inspector terrain list as a static array at Awake.
 */
using UnityEngine;

public class MapHolder : MonoBehaviour
{
	public static Terrain[] terrains;
	public Terrain[] terrainsShow;
	void Awake(){
	terrains = terrainsShow;
	}
}
