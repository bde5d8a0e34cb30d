// Stand-in for Unity Standard Assets, Vehicles/Car (outside code): the car's top speed (km/h), steer angle and wheel meshes, which CarAIControl drives by.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		// Top speed in km/h; the AI scripts scale it per waypoint.
		public float m_Topspeed = 200f;
		public GameObject[] m_WheelMeshes = new GameObject[4];

		public float MaxSpeed
		{
			get { return m_Topspeed; }
			set { m_Topspeed = value; }
		}

		// Front wheel angle in degrees; the host (or a driver) sets it.
		public float CurrentSteerAngle { get; set; }
	}
}
