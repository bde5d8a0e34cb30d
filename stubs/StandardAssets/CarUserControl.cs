// Stand-in for Unity Standard Assets, Vehicles/Car (outside code): the player-input component the scripts only hold a reference to.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarUserControl : MonoBehaviour
	{
	}
}
