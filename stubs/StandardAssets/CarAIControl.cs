// Stand-in for Unity Standard Assets, Vehicles/Car (outside code): drives its Rigidbody straight at its target at up to the CarController's top speed, and holds still while braking.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarAIControl : MonoBehaviour
	{
		// The point to drive to; Ai_LightoCar moves this object (its targetObj) along the waypoints.
		public Transform m_Target;
		// brakingo only takes effect once canBrakingo allows it.
		public bool canBrakingo;
		public bool brakingo;

		private CarController m_CarController;
		private Rigidbody m_Rigidbody;

		void FixedUpdate()
		{
			if (m_CarController == null)
				m_CarController = GetComponent<CarController>();
			if (m_Rigidbody == null)
				m_Rigidbody = GetComponent<Rigidbody>();
			if (m_Rigidbody == null || m_CarController == null)
				return;

			if (m_Target == null || (canBrakingo && brakingo))
			{
				m_Rigidbody.velocity = Vector3.zero;
				return;
			}

			Vector3 offset = m_Target.position - transform.position;
			float distance = offset.magnitude;
			// km/h to m/s; the step never carries the car past the target.
			float speed = Mathf.Max(m_CarController.m_Topspeed, 0f) / 3.6f;
			if (Time.fixedDeltaTime > 0f)
				speed = Mathf.Min(speed, distance / Time.fixedDeltaTime);
			m_Rigidbody.velocity = distance > 0f ? offset / distance * speed : Vector3.zero;

			Vector3 flat = new Vector3(offset.x, 0f, offset.z);
			if (flat.magnitude > 0.001f)
				m_Rigidbody.MoveRotation(Quaternion.LookRotation(flat));
		}
	}
}
