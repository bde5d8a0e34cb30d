/*
 * Cycles between cameras. objects and cams are parallel arrays in which only one entry is active.
 * Each switch publishes the active camera's transform to objectManager and shows that camera's
 * label from texto for timAct seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour {

	public GameObject[] objects;
	public Text text;
	public Camera[] cams;
	public actWindow sfx;
	public int m_CurrentActiveObject;
public float tim;
public float timAct;
public string[] texto;
	public bool clicked;

	void Awake () {
		objectManager.camSwitch = this;
		objectManager.CurrentCamera = cams[0].transform;
	}

	/// <summary>
	/// When the player has drowned, forces the first camera. The code sets exactly three entries,
	/// so it assumes three cameras.
	/// </summary>
	public void drownCam(){
		if(RespawnManager.isDrownded){
			objects[0].SetActive(true);
			cams[0].enabled = true;
			objects[1].SetActive(false);
			cams[1].enabled = false;
			objects[2].SetActive(false);
			cams[2].enabled = false;
			objectManager.CurrentCamera = cams[0].transform;
			m_CurrentActiveObject = 0;
		}
	}

	void Update () {
		waitShow ();
	}

	/// <summary>
	/// Counts tim down; once it is spent, clicked clears and the label is emptied. texto needs one
	/// entry per camera.
	/// </summary>
	public void waitShow(){
		if (tim > 0) {
			tim -= Time.deltaTime;
		}else{
			clicked = false;
		}

		if (clicked) {
			text.text = texto [m_CurrentActiveObject];
		} else {
			text.text = string.Empty;		
		}
	}

	void OnEnable()
	{
	
	}

    public void NextCamera()
    {
        // Wraps around: with three objects, index 2 goes to 0.
        var nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (var i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextactiveobject);
			// Each camera is enabled only when its object is the one just activated.
			cams[i].enabled = (objects[i].active);
        }

        m_CurrentActiveObject = nextactiveobject;
		objectManager.CurrentCamera = cams[nextactiveobject].transform;
	tim = timAct;
		clicked = true;
		sfx.clicksound ();
    }
}
