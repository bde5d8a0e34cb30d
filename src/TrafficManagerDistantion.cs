/*
 * Switches the traffic cars that are children of this object on and off each frame by their
 * distance to the player car. Awake collects every child carrying EnablePositionRotation into Cars
 * and records their start positions and rotations. Start fetches the player car and sizes
 * activeCars. Each Update, checkDist turns cars off beyond disableOnDistance, or while the player
 * is farther than mainDisable from mainPoint, and turns them back on only when the parent
 * AllHolderWay allows spawning. activeCarsNow then holds the count of cars marked active.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficManagerDistantion : MonoBehaviour {
	public Transform playerCar;

	public AllHolderWay allholder;
	public Transform mainPoint;
	public Transform[] Cars;
	public float[] distant;
	public float disableOnDistance;




	[HideInInspector]
	public Vector3[] startPos;
	[HideInInspector]
	public Vector3[] startRot;
	public bool RespawnOnEnabled = false;
	public bool disableMain = false;
	public float mainDisable;
	public int[] activeCars;
	public int activeCarsNow;

	public bool checkVisible = false;
	public GameObject checkVis;
	public MeshRenderer[] CarVis;

	/// <summary>
	/// Creates one checkVis copy per car, under the car's parent and at the car's position, so a
	/// MeshRenderer visibility test exists even while the car itself is inactive. Each copy also
	/// becomes that car's targetFix. Cars must already be filled.
	/// </summary>
	void checkVisAdd () {
		CarVis = new MeshRenderer[Cars.Length];
		for (int i = 0; i < Cars.Length; i++) {
			GameObject addvis = Instantiate (checkVis, Cars[i].parent);
			CarVis[i] = addvis.GetComponent<MeshRenderer>();
			CarVis[i].transform.position = Cars[i].position;

			Cars[i].GetComponent<EnablePositionRotation>().targetFix = addvis.transform;
		}
	}

	void Awake () {
		// The parent must carry AllHolderWay, because checkDist reads its canSpawn every frame.
		allholder = transform.parent.GetComponent<AllHolderWay> ();
		
		for(int i=0;i<transform.childCount;i++) {
			if (transform.GetChild(i).GetComponent<EnablePositionRotation> () != null) {
				// Grows Cars by one slot per matching child, keeping inspector-assigned entries
				// first and children in hierarchy order.
				Transform[] oldObjs = Cars;
				Cars = new Transform[oldObjs.Length + 1];
				if (oldObjs.Length > 0) {
					for (int n = 0; n < oldObjs.Length; n++) {
						Cars [n] = oldObjs [n];
					}
				}
				if (oldObjs.Length == 0) {
					Cars [0] = transform.GetChild (i);
				} else {
					Cars [Cars.Length-1] = transform.GetChild (i);
				}
			}
		}

		int length = Cars.Length;

		distant = new float[length];
		startPos = new Vector3[length];
		startRot = new Vector3[length];
		for (int i = 0; i < length; i++) {
			startPos[i] = Cars[i].position;
			startRot[i] = Cars[i].eulerAngles;
		}

		// checkVisible is read only here, so it has to be set before Awake runs.
		if (checkVisible) {
			checkVisAdd ();
		}
	}

	// Use this for initialization
	void Start () {
		playerCar = objectManager.PlayerCar;

		// activeCars[i] becomes 1 when checkDist turns car i on and 0 when it turns it off, so
		// cars already active at start count as 0 until toggled.
		activeCars = new int[Cars.Length];
	}



	 void checkDist () {
		 if (Vector3.Distance (playerCar.position, mainPoint.position) > mainDisable) {
			 disableMain = true;
		 } else {
			 disableMain = false;
		 }
		 for (int i = 0; i < Cars.Length; i++) {
			 if (Vector3.Distance (Cars [i].position, playerCar.position) > disableOnDistance) {
				 if (Cars [i].gameObject.activeSelf) {
					 // changeParentDisbl is called while the car is still active, just before it
					 // is switched off.
					 Cars [i].GetComponent<EnablePositionRotation> ().changeParentDisbl ();
					 Cars [i].gameObject.SetActive (false);
					 activeCars[i]=0;
				}
			 } else {
				 if (!disableMain) {
					 if (allholder.canSpawn) {
						 if (checkVisible) {
							 if (CarVis [i].isVisible) {
								 // Visible cars come back only in an outer ring. For example, with
								 // disableOnDistance 300 they return between 150 and 300 away.
								 // Nearer cars are left as they are, so none appear right beside
								 // the player.
								 if (Vector3.Distance (Cars [i].position, playerCar.position) > disableOnDistance / 2) {
									 if (!Cars [i].gameObject.activeSelf) {
										 Cars [i].gameObject.SetActive (true);
										 activeCars[i]=1;
									 }
								 }
							 } else {
								 // With visibility checking, a car whose marker is seen by no
								 // camera is switched off even inside range.
								 if (Cars [i].gameObject.activeSelf) {
									 Cars [i].GetComponent<EnablePositionRotation> ().changeParentDisbl ();
									 Cars [i].gameObject.SetActive (false);
									 activeCars[i]=0;
								 }
							 }
						 } else {
							 // Without visibility checking the ring is wider: with 300, a car
							 // returns between 100 and 300 away.
							 if (Vector3.Distance (Cars [i].position, playerCar.position) > disableOnDistance / 3) {
								 if (!Cars [i].gameObject.activeSelf) {
									 Cars [i].gameObject.SetActive (true);
									 activeCars[i]=1;
								 }
							 }
						 }
					 }
				 } else {
					 if (Cars [i].gameObject.activeSelf) {
						 Cars [i].GetComponent<EnablePositionRotation> ().changeParentDisbl ();
						 Cars [i].gameObject.SetActive (false);
						 activeCars[i]=0;
					 }
				 }
			 }
		 }
	 }

	/// <summary>
	/// The argument is ignored; the result is the sum of activeCars, the number of cars this
	/// component has switched on.
	/// </summary>
	public int setAllCars ( int carso) {
		int newCarso = 0;
		for (int i = 0; i < activeCars.Length; i++) {
			newCarso += activeCars [i];
		}
		return newCarso;
	}

	// Update is called once per frame
	void Update () {
		checkDist ();
		activeCarsNow = setAllCars (0);
	}
}
