// Stand-in for Unity Standard Assets, Utility (outside code): the waypoint circuit the traffic manager only holds a reference to.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class WaypointCircuit : MonoBehaviour
	{
	}
}
