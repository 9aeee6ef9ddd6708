/*
 * Holds one line's colour, its points and a list of integer point indices.
 */
using UnityEngine;
using System.Collections.Generic;

public class LineData
{
	/// <summary>
	/// key : posX_posX
	/// </summary>
	public List<int> m_pointsIndex = new List<int> ();
	public List<PointData> m_points = new List<PointData>();
	public Color m_color = Color.white;
}
