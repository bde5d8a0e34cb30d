/*
 * Ramps a public input value toward 1 while this UI element is held under the pointer, and back
 * toward 0 after release. The pointer handlers only set the pressing flag, and Update moves input
 * at a rate of sensitivity per second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RCCUIController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public float input = 0f;
	private bool pressing = false;
	public float sensitivity = 3f;

	/// <summary>
	/// The GameObject name picks the ramp rate, and the Handbrake button's image is hidden.
	/// </summary>
	void Awake(){

		if(gameObject.name == "Handbrake")
			GetComponent<Image>().enabled = false;

		if(gameObject.name == "Gas")
			sensitivity = 10f;

		if(gameObject.name == "Brake")
			sensitivity = 10f;

		if(gameObject.name == "Right")
			sensitivity = 7f;

		if(gameObject.name == "Left")
			sensitivity = 7f;

	}
	
	/// <summary>
	/// Clearing the press here keeps input from staying high after the element is re-enabled.
	/// </summary>
	void OnDisable(){

        pressing = false;
        input = 0f;

    }

    public void OnPointerDown(PointerEventData eventData)
    {

        pressing = true;

    }

    public void OnPointerUp(PointerEventData eventData)
    {

        pressing = false;

    }
	
	// Update is called once per frame
	void Update () {
        if (pressing)
            input += Time.deltaTime * sensitivity;
        else
            input -= Time.deltaTime * sensitivity;

        // Keeps input within 0 to 1. For example, at sensitivity 10 a full press takes 0.1
        // seconds.
        if (input < 0f)
            input = 0f;
        if (input > 1f)
            input = 1f;

    }

}
