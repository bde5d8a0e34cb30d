/*
 * Spawns a copy of a text prefab at a spawn point, under the same parent and with the same pose
 * and unit scale, showing the given string.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstantiateTextAdd : MonoBehaviour {

    public Text textInst;
    public Transform spawnPoint;

    public void InstantiateText(string textn)
    {
        Text text0 = Instantiate(textInst);
        text0.transform.parent = spawnPoint.parent;
        text0.transform.position=spawnPoint.position;
		text0.transform.rotation = spawnPoint.rotation;
		text0.transform.localScale = new Vector3(1, 1, 1);
        text0.text = textn;
    }
}
