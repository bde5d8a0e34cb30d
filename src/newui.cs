/*
 * Picks a dashboard layout from the screen's width-to-height ratio at Awake. Below 1.55 (for
 * example 1024x768 gives 1.33) it activates dashboard4 and points the shared pause, fuel bar,
 * reset and camera-switch references at the 4 set. Otherwise (1920x1080 gives 1.78) it uses
 * dashboard16 and the 16 set. Other code can reach the chosen references through the static
 * Instance.
 */
using UnityEngine;

public class newui : MonoBehaviour
{
    public DashBoardo dash;
    public GameObject dashboard16;
    public GameObject dashboard4;
    public Vector2 screenSize;
    public float consta;
    public bool square;

    [Space(25)]
    public Transform pause;
    public Transform fuelbar;
    public Transform levelreset;
    public Transform cameraSwitch;

    [Space(25)]
    public Transform pause16;
    public Transform fuelbar16;
    public Transform levelReset16;
    public Transform cameraSwitch16;

    [Space(25)]
    public Transform pause4;
    public Transform fuelbar4;
    public Transform levelReset4;
    public Transform cameraSwitch4;

    public static newui Instance;

    void Awake()
    {
        // Singleton Class.
        Instance = Instance == null ? this : Instance;

        screenSize = new Vector2 (Screen.width, Screen.height);
        consta = screenSize.x / screenSize.y;
        // square is only ever set to true here, so a true value left in the Inspector also forces
        // the 4 layout.
        if (consta < 1.55f)
        {
            square = true;
        }
        if (square)
        {
            // Only the chosen dashboard is activated, and dash.dasho is pointed at its inputs.
            dash.dasho = dashboard4.GetComponent<RCCDashboardInputs>();
            dashboard4.SetActive (true);
            pause = pause4;
            fuelbar = fuelbar4;
            levelreset = levelReset4;
            cameraSwitch = cameraSwitch4;
        }
        else
        {
            dash.dasho = dashboard16.GetComponent<RCCDashboardInputs>();
            dashboard16.SetActive (true);
            pause = pause16;
            fuelbar = fuelbar16;
            levelreset = levelReset16;
            cameraSwitch = cameraSwitch16;
        }
    }
}
