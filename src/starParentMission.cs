/*
 * When a HitBox enters, resets the main IAS banners and starts the MissionObject on this object's
 * grandparent.
 */
using UnityEngine;

public class starParentMission : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "HitBox")
        {
            IAS_Manager.Instance.ResetMainBanners(-1);
            transform.parent.parent.GetComponent<MissionObject>().StartMission();
        }

    }
}
