/*
 * Steps a tutorial through an ordered list of conditions. ConditionCompleto advances the shared
 * progressTutorial counter, and Update shows only the condition object and hint arrow at that
 * index each frame. GlobalSettings.tiltControls picks which arrow set is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialLevel : MonoBehaviour {

    public GameObject targetArrow;
    public GameObject targetUI;
    public GameObject[] TargetPos;
    public GameObject LevelGoal;

    public int progressTutorial;
    public GameObject[] Conditions;

    public GameObject[] arrow;
    public GameObject[] arrow2;

    /// <summary>
    /// Ensures the target and goal objects are enabled only once.
    /// </summary>
    private bool lastOne;
    public actWindow sfx;

    public void ConditionCompleto(int conditionNumber)
    {
        // Out-of-order or repeated numbers are ignored; with progress 2, completing 1 or 3 does
        // nothing.
        if (conditionNumber == progressTutorial)
        {
            progressTutorial++;

            // With 4 conditions, completing condition 2 makes progress 3, the last index, and
            // reveals the target and goal.
            if ( ( progressTutorial == Conditions.Length - 1) && (!lastOne))
            {
                targetArrow.SetActive(true);
                targetUI.SetActive(true);
                TargetPos[0].SetActive(true);
                TargetPos[1].SetActive(true);
                LevelGoal.SetActive(true);
                lastOne = true;
            }

            sfx.clicksound();
        }
    }

	void Update () {

        // Once progress passes the last index, every condition is hidden.
        for(int i = 0; i < Conditions.Length; i++)
        {
            if(i == progressTutorial)
            {
                Conditions[i].SetActive(true);
            }
            else
            {
                Conditions[i].SetActive(false);
            }
        }

        // Arrows in arrow show only without tilt controls.
        for(int i = 0; i < arrow.Length; i++)
        {
            if (!GlobalSettings.tiltControls)
            {
                if (i == progressTutorial)
                {
                    arrow[i].SetActive(true);
                }
                else
                {
                    arrow[i].SetActive(false);
                }
            }
            else
            {
                arrow[i].SetActive(false);
            }
        }

        // Arrows in arrow2 show only with tilt controls.
        for(int i = 0; i < arrow2.Length; i++)
        {
            if (GlobalSettings.tiltControls)
            {
                if (i == progressTutorial)
                {
                    arrow2[i].SetActive(true);
                }
                else
                {
                    arrow2[i].SetActive(false);
                }
            }
            else
            {
                arrow2[i].SetActive(false);
            }
        }
        
	}

}
