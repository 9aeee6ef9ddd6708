using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Line drawing data keyed by line id.
/// </summary>
public class DrawLineData
{
	/// <summary>
	/// key : id
	/// </summary>
	public Dictionary<string, LineData> Lines = new Dictionary<string, LineData>();
}
