/*
 * Each frame, while a player car is set, activates every child of four scenery groups within its
 * cutoff distance of that car and deactivates the rest. Each group's cutoff is its own distance
 * field times showDistance.
 */
using UnityEngine;

public class HideProps : MonoBehaviour {

	public Transform bushes;
	public Transform props;
	public Transform trees;
	public Transform signs;

	public float bushesDist;
	public float propsDist;
	public float treesDist;
	public float signsDist;

	public float showDistance;


	/// <summary>
	/// While null, Update skips all culling and leaves objects as they are.
	/// </summary>
	public static Transform playerCar;




	public static bool menu;


	// Update is called once per frame
	void Update () {

		if (playerCar != null){

					// Recomputed every frame, overwriting any Inspector value; for example, a
					// treesDist setting of 0.8 gives 1.0, so the cutoffs equal the raw group
					// distances.
					showDistance = 	0.2f + GlobalSettings.treesDist;
					
					for (int i = 0; i < bushes.childCount; i++){
						// Strict less-than, so an object exactly at the cutoff is hidden.
						if (Vector3.Distance(bushes.GetChild(i).position,playerCar.position) < bushesDist * showDistance){
							bushes.GetChild(i).gameObject.SetActive(true);
						} else 	{
							bushes.GetChild(i).gameObject.SetActive(false);
						}
					}
					
					for (int i = 0; i < props.childCount; i++){
						if (Vector3.Distance(props.GetChild(i).position,playerCar.position) < propsDist * showDistance){
							props.GetChild(i).gameObject.SetActive(true);
						} else 	{
							props.GetChild(i).gameObject.SetActive(false);
						}
					}
					
					for (int i = 0; i < trees.childCount; i++){
						if (Vector3.Distance(trees.GetChild(i).position,playerCar.position) < treesDist * showDistance){
							trees.GetChild(i).gameObject.SetActive(true);
						} else 	{
							trees.GetChild(i).gameObject.SetActive(false);
						}
					}
					
					for (int i = 0; i < signs.childCount; i++){
						if (Vector3.Distance(signs.GetChild(i).position,playerCar.position) < signsDist * showDistance){
							signs.GetChild(i).gameObject.SetActive(true);
						} else 	{
							signs.GetChild(i).gameObject.SetActive(false);
						}
					}
		}
	}
}
