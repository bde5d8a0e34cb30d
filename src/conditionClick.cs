/*
 * Completes tutorial step conditionN when Clicko is called, but only while the tutorial's progress
 * equals that step.
 */
using UnityEngine;

public class conditionClick : MonoBehaviour {
	public TutorialLevel tutorialManager;
	public int conditionN;
	public void Clicko(){
		if(tutorialManager.progressTutorial == conditionN){
			tutorialManager.ConditionCompleto(conditionN);
		}
	}
}
