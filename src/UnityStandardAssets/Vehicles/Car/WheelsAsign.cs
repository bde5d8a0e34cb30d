/*
 * Each time it is enabled, gives the CarController this component's wheels array as its wheel
 * meshes.
 */
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	[RequireComponent(typeof(CarController))]
	public class WheelsAsign : MonoBehaviour
	{
		public CarController car;
		public GameObject[] wheels=new GameObject[4];
		void OnEnable()
		{
			car.m_WheelMeshes = wheels;
		}
	}

}
