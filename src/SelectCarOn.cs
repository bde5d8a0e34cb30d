/*
 * Activates the child for the player's car and keeps its index in static CarNow, using the same 0
 * and 3 swap, so car 3 activates child 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SelectCarOn : MonoBehaviour {

	public static int CarNow;
	// Use this for initialization
	void Awake () {

             CarNow=GameManager.PlayerCar;

        if (GameManager.PlayerCar == 3) {            
            CarNow=0;
        }

        if (GameManager.PlayerCar == 0) {            
			CarNow =3;
        }

        transform.GetChild(CarNow).gameObject.SetActive(true);
	}
}
