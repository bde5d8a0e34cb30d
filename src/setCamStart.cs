/*
 * Each frame, attaches camn to the current camera, or to the camera object's first child when that
 * object has no Camera component, and zeroes camn's local position and rotation.
 */
using UnityEngine;

public class setCamStart : MonoBehaviour {
    public Transform Cam;
    public Transform camn;
    void showcheck(){
		
        if (objectManager.CurrentCamera != null)
        {
            if(objectManager.CurrentCamera.GetComponent<Camera>()){
                Cam = objectManager.CurrentCamera;
            }
            else{
                Cam = objectManager.CurrentCamera.transform.GetChild(0);
            }
            // Compares this object's own parent with Cam, not camn's parent, so the reattach and
            // reset repeat until this object is under Cam.
            if (transform.parent != Cam)
            {
                camn.parent = Cam;
                camn.localPosition = Vector3.zero;
                camn.localEulerAngles = Vector3.zero;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        showcheck();
    }
}
