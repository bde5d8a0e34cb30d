using UnityEngine;

/// <summary>
/// Holds the dashboard that newui picks for the screen's shape.
/// </summary>
public class DashBoardo : MonoBehaviour {

	public RCCDashboardInputs dasho;
}
