/*
 * Completes tutorial step conditionN once the pedal input on this same object goes past half while
 * the tutorial is on that step.
 */
using UnityEngine;

public class conditionPedal : MonoBehaviour
{

    public RCCUIController uiPedal;
    public TutorialLevel tutorialManager;
    public int conditionN;
    // Use this for initialization
    void Awake()
    {
        // Replaces any Inspector value with this object's own RCCUIController.
        uiPedal = GetComponent<RCCUIController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (tutorialManager.progressTutorial == conditionN)
        {
            // Strictly greater than 0.5: an input of 0.6 completes the step, 0.5 does not.
            if (uiPedal.input > .5f)
            {
                tutorialManager.ConditionCompleto(conditionN);
            }
        }
    }
}
