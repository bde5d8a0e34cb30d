/*
 * Draws a solid editor sphere of the given radius and color.
 */
using UnityEngine;

public class GizmosObj : MonoBehaviour
{
	public Color color;
	public float radius;
	void OnDrawGizmos()
	{
		Gizmos.color = color;
		Gizmos.DrawSphere(transform.position, radius);
	}
}
