// Working replacement of the Steer2D steering library (Steer2D), written from the calls the game makes:
// an agent moves its object toward its Arrive behaviour's target point at up to MaxVelocity and stops
// within StopRadius of it.
using UnityEngine;

namespace Steer2D
{
	public class SteeringAgent : MonoBehaviour
	{
		public float MaxVelocity = 3;

		void Update()
		{
			Arrive arrive = GetComponent<Arrive>();
			if (arrive == null || !arrive.enabled) return;
			Vector2 to = arrive.TargetPoint - (Vector2)transform.position;
			float left = to.magnitude - arrive.StopRadius;
			if (left > 0)
				transform.position += (Vector3)(to.normalized * Mathf.Min(MaxVelocity * Time.deltaTime, left));
		}
	}

	[RequireComponent(typeof(SteeringAgent))]
	public class Arrive : MonoBehaviour
	{
		public Vector2 TargetPoint;
		public float StopRadius = 0.5f;

		void Awake()
		{
			TargetPoint = transform.position;
		}
	}
}
