/*
 * Completes tutorial step conditionN when this object is enabled, if the tutorial is on that step
 * at that moment.
 */
using UnityEngine;

public class conditionMap : MonoBehaviour {
	public TutorialLevel tutorialManager;
	public int conditionN;
	void OnEnable(){
		if(tutorialManager.progressTutorial == conditionN){
			tutorialManager.ConditionCompleto(conditionN);
		}
	}
	/// <summary>
	/// Disabling counts as well, so either showing or hiding the object can complete the step.
	/// </summary>
	void OnDisable(){
		if(tutorialManager.progressTutorial == conditionN){
			tutorialManager.ConditionCompleto(conditionN);
		}
	}
}
