/*
 * Pulses two siren lights in alternation and sets the siren volume while playings is on. sir1 and
 * sir2 move by speed times frame time. isblue picks the phase and flips when sir1 reaches sirenmax
 * or sirenmin. The lights receive the values minus 0.8 only when useflare is set. Volume is
 * volummax times the effects volume and goes to zero while paused.
 */
using UnityEngine;

public class siren : MonoBehaviour {
    public GameObject locke;
    public AudioSource audi;
    public float speed;
    public float sirenmax;
    public float sirenmin;
    public float sir1;
    public float sir2;
    public bool isblue;
    public bool playings;
    public float volummax;
    public bool useflare;
    public Light ss1;
    public Light ss2;

	// Use this for initialization
	void Start () {
	    if(LevelManager.useSiren && !playings)
        {
            playsiren();
        }
	}

    /// <summary>
    /// Toggles the flag, so a second call switches the siren off.
    /// </summary>
    public void playsiren()
    {
        if (!playings)
        {
            playings = true;
        }
        else
        {
            playings = false;
        }
    }

	// Update is called once per frame
	void Update () {
        if (playings)
        {
            if (useflare == true)
            {
                ss1.intensity = sir1 -0.8f;
                ss2.intensity = sir2 - 0.8f;
            }
            else
            {
                ss1.intensity = 0;
                ss2.intensity = 0;
            }
            if (!PauseMenuOne.Paused)
            {
                audi.volume = volummax * GlobalSettings.volumeEffects;
            }
            else
            {
                audi.volume = 0;
            }
            if (isblue)
            {

                // In the blue phase sir1 rises and sir2 falls until sir1 reaches sirenmax.
                if (sir2 > sirenmin)
                {
                    sir2 -= Time.deltaTime * speed;
                }

                if (sir1 < sirenmax)
                {
                    sir1 += Time.deltaTime * speed;

                }
                else
                {
                    isblue = false;
                }

             

            }

             else

            {

                if (sir1 < sirenmax)
                {
                    sir2 += Time.deltaTime * speed;

                }

                // sir1 falls until it reaches sirenmin, which switches back to the blue phase.
                if (sir1 > sirenmin)
                {
                    sir1 -= Time.deltaTime * speed;
                }
                else
                {
                    isblue = true;
                }
           


            }
        }
        else
        {
            audi.volume = 0;
            // These are the starting values the alternation resumes from when the siren is
            // switched on again.
            sir1 = 1.4f;
            sir2 = 0.84f;
            ss1.intensity = 0;
            ss2.intensity = 0;
        }
	}
}
