/*
 * Places a UI marker on a map from a world object's local position. The scale is val /
 * ZeroCoordinates, so 60 / 1000 = 0.06: a local x of 500 lands at 30. On its first placement
 * outside scene 2, it puts the owner under a new "holderPos" object at a fixed point, which makes
 * the owner's localPosition relative to that point. For a waypoint, it moves every waypoint
 * sibling under the holder. FixedUpdate repeats the placement when UpdatePosition is set;
 * ignorePos freezes the marker after the first placement.
 */
using UnityEngine;

public class CalculatePosition : MonoBehaviour {

	public Transform OwnerObj;
	public bool UpdatePosition;
	public bool UpdateRotation;
	public bool ZeroRotation;
	public Vector2 posOnMap;
	public float val;
	public RectTransform RectTransf;
	public bool PlayerPos;

	public bool changeSize;
	public RectTransform ownerSize;
	public float size1;
	public float size2;
	public float size3;

	public Vector2 addpos;
	public Vector2 ZeroCoordinates;

	public Vector3 coord;
	public bool seted;

	public bool ignorePos;
	public bool firstSet;

	void Awake () {
		ZeroCoordinates = new Vector2 (1000f,1000f);	
		val = 60f;
		RectTransf = GetComponent<RectTransform> ();
	}

	void Start () {
		if (PlayerPos) {
			OwnerObj = objectManager.PlayerCar;
		}

		UpdatePos ();
	}

	void changingSize(){
		// Only exact map scales 2, 4 and 8 pick a size; any other scale keeps the marker's current
		// size.
		if (ownerSize.localScale.x == 2f) {
			RectTransf.localScale = new Vector3(size1, size1, size1);
		}
		if (ownerSize.localScale.x == 4f) {
			RectTransf.localScale = new Vector3(size2, size2, size2);
		}
		if (ownerSize.localScale.x == 8f) {
			RectTransf.localScale = new Vector3(size3, size3, size3);
		}
	}

	void UpdatePos(){
		if (OwnerObj != null) {
			// firstSet is set only when ignorePos is on. It stops later placement, while
			// ZeroRotation still applies.
			if (!firstSet) {
				if(!seted){
					// Nothing is wrapped in scene 2, or when the owner already sits under a
					// holderPos.
					if (Application.loadedLevel !=2 && (OwnerObj.transform.parent == null || OwnerObj.transform.parent.name !="holderPos")){
						coord = new Vector3(-1049.95f,23f,-542.5074f);
						if(OwnerObj.name !="holderPos"){
							GameObject holder = new GameObject("holderPos");
							holder.transform.parent = OwnerObj.parent;					
							holder.transform.position = coord;
                                                if(OwnerObj.GetComponent<Waypoint>()){
                                                        // The children are copied to an array first, because
                                                        // reparenting them while walking GetChild would
                                                        // shift the indices.
                                                        Transform[] ch = new Transform[OwnerObj.transform.parent.childCount];
                                                        for (int i = 0; i < OwnerObj.transform.parent.childCount; i++)
                                                        {
                                                        
                                                                ch[i] = OwnerObj.transform.parent.GetChild(i);
                                                        }
                                                        foreach(Transform tt in ch){
                                                                if(tt.GetComponent<Waypoint>()){
                                                                        tt.parent = holder.transform;
                                                                }
                                                        }
                                                }else{
                                                        OwnerObj.parent = holder.transform;
                                                }

						}
					}
					// Marks this marker as done, so it wraps its owner at most once.
					seted = true;
				}
		
				posOnMap = new Vector2 (val * (OwnerObj.localPosition.x / ZeroCoordinates.x), val * (OwnerObj.localPosition.z / ZeroCoordinates.y));
				RectTransf.localPosition = (Vector3)posOnMap;

				if (UpdateRotation) {
					// World yaw turns clockwise seen from above and UI Z turns counterclockwise,
					// hence the negation.
					RectTransf.eulerAngles = new Vector3 (0, 0, -OwnerObj.eulerAngles.y);
				}

				if (ignorePos) {
					firstSet = true;
				}
			}

			if (ZeroRotation) {
				RectTransf.eulerAngles = Vector3.zero;
			}
		}
		
	}
	
	void Update () {

		if (changeSize) {
			changingSize ();				
		}
	}

	void FixedUpdate(){
		if (UpdatePosition) {
			 UpdatePos ();		
		}
	}
}
