// Stand-in for Realistic Car Controller (outside code): the dashboard component the UI hands around; the scripts use none of its members.
using UnityEngine;

public class RCCDashboardInputs : MonoBehaviour {
}
