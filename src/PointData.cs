/*
 * Stores a point's centre, offset and final positions as vectors.
 */
using UnityEngine;

public class PointData
{
	public Vector3 m_centerPos = Vector3.zero;
	public Vector3 m_offsetPos = Vector3.zero;

	public Vector3 m_finalPos = Vector3.zero;
}
