/*
 * Drives the radar sweep speed from the distance between the player vehicle and a target car until
 * the target is found. Start resets chaseCarManager.AiHealth, reads the range from
 * RadarController, and tags the car with a size-2 TrackedObject blip. Once AiHealth reaches zero,
 * Finded latches true and later frames stop updating.
 */
using UnityEngine;

public class playerRadar : MonoBehaviour {
    public Transform copter;
    public Transform car;
    public float dist;
    public float maxdist;
    public RadarController radar;
    public float maxblip;
    public float minblip;
    public float blip;
    public AudioClip blipsound;
    public AudioSource sfx;
    public bool complete;

    public float findDist;
    public bool Finded;
    // Use this for initialization
    void Start()
    {
        chaseCarManager.AiHealth = 1;
        findDist = 20;
        sfx.volume = 0.1f;
        radar = GetComponent<RadarController>();
        copter = objectManager.PlayerCar;
        maxdist = radar.RadarRange;
        car.gameObject.AddComponent<TrackedObject>();
        car.gameObject.GetComponent<TrackedObject>().BlipSize = 2;

    }

    /// <summary>
    /// Plays only while the target is unfound and inside range. Update clamps dist to maxdist, so a
    /// target at or beyond range never sounds.
    /// </summary>
    public void sfxRadar()
    {
        if (Finded == false && dist < maxdist)
        {
            sfx.PlayOneShot(blipsound);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (!Finded)
        {
            dist = Vector3.Distance(copter.position, car.position);
            if (chaseCarManager.AiHealth <= 0)
            {
                Finded = true;
            }
                // Clamping keeps blip at or below maxblip.
                if (dist > maxdist)
                {
                    dist = maxdist;
                }

                // Example: dist 50 with maxdist 100 and maxblip 4 gives a blip of 2, so nearer
                // targets give smaller values.
                blip = dist / maxdist * maxblip;
                // The speed never drops below minblip. The first time it hits that floor, complete
                // is set.
                if (blip < minblip)
                {
                    if (complete == false)
                    {
                        complete = true;
                    }
                    blip = minblip;
                }
                radar.RadarSpeed = blip;
        }
    }
}
