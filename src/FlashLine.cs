/*
 * Builds the vertex mesh of a UI Image as either a column of coloured quads or a white circle fan,
 * chosen by drawType in ModifyMesh, and animates quad colours. Flash toggles one quad between a
 * given colour and its originalColor entries, then ResetSelf restores it, while ResetAll restores
 * every quad. After each colour change the code calls OnEnable, whose base implementation marks
 * the graphic's vertices dirty so ModifyMesh rebuilds the mesh with the new colours. originalColor
 * must be filled before any flash or reset: index 0 for plain quads, indices 0 and 1 for gradient
 * quads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class FlashLine : BaseMeshEffect {

	public enum DrawDirection {VERTICAL,HORZONTIAL,TILL}
	public enum DrawType {QUAD,CIRCLE}

	/// <summary>
	/// Per-quad colour state; with useGradient, gradientColor[0] colours the top edge and
	/// gradientColor[1] the bottom, so both lists need two entries.
	/// </summary>
	[System.Serializable]
	public class QuadData
	{
		public bool useGradient = false;
		public bool useUV = false;
		public float m_width  = 100.0f;
		public float m_height = 100.0f;
		public Color texColor = new Color ();
		public List<Color> gradientColor = new List<Color> ();
		public Vector2 XY = new Vector2();
		public Vector2 WH = new Vector2();
		public List<Color> originalColor = new List<Color> ();
	}

	public Image image;
	public DrawType drawType;
	public float m_tex_width = 100.0f;
	public float m_tex_height = 100.0f;
	public Vector3  m_centerPoint = Vector3.zero;
	[SerializeField]
	public List<QuadData> quads = new List<QuadData> ();
	public int m_segements = 20;
	public float m_radius = 5.0f;
	public List<Color> gradient = new List<Color>();
	/// <summary>
	/// Index of the quad most recently passed to Flash; it is -1 until then, and ResetSelf treats
	/// -1 as nothing to reset.
	/// </summary>
	int m_flashLineIdx = -1;
	Color m_originalColor = Color.white;

	public override void ModifyMesh(VertexHelper p_vh)
	{
		switch (drawType)
		{
		case DrawType.QUAD:
			DrawRectangle(p_vh);
			break;
		case DrawType.CIRCLE:
			DrawCircle(p_vh);
			break;
		}
	}

	UIVertex CreateVertex(Vector3 p_position , Color p_color)
	{
		UIVertex _vertex = new UIVertex();
		_vertex.color = p_color;
		_vertex.position = p_position;
		return _vertex;
	}

	void DrawRectangle(VertexHelper p_vh)
	{
		p_vh.Clear();
		List<UIVertex> _stream = new List<UIVertex>();
		for (int i = 0 ; i < quads.Count ; ++i)
		{
			QuadData _quad = quads[i];
			Color _bottomColor = _quad.useGradient ? _quad.gradientColor[1] : _quad.texColor;
			Color _topColor = _quad.useGradient ? _quad.gradientColor[0] : _quad.texColor;
			float _left = m_centerPoint.x - m_tex_width / 2.0f;
			float _right = m_centerPoint.x + m_tex_width / 2.0f;
			// Each quad sits one m_tex_height lower than the one before: with centre y 0 and
			// height 100, quad 0 spans y -50 to 50 and quad 1 spans -150 to -50.
			float _bottom = m_centerPoint.y - m_tex_height / 2.0f - m_tex_height * i;
			float _top = m_centerPoint.y + m_tex_height / 2.0f - m_tex_height * i;

			// Two triangles per quad, six vertices in the stream; bottom vertices take the bottom
			// colour and top vertices the top colour, which blends vertically when a gradient is
			// used.
			_stream.Add(CreateVertex(new Vector3(_left, _bottom, 0.0f), _bottomColor));
			_stream.Add(CreateVertex(new Vector3(_right, _top, 0.0f), _topColor));
			_stream.Add(CreateVertex(new Vector3(_left, _top, 0.0f), _topColor));

			_stream.Add(CreateVertex(new Vector3(_left, _bottom, 0.0f), _bottomColor));
			_stream.Add(CreateVertex(new Vector3(_right, _bottom, 0.0f), _bottomColor));
			_stream.Add(CreateVertex(new Vector3(_right, _top, 0.0f), _topColor));
		}
		p_vh.AddUIVertexTriangleStream(_stream);
	}

	void DrawCircle(VertexHelper p_vh)
	{
		p_vh.Clear();
		List<UIVertex> _stream = new List<UIVertex>();
		UIVertex _center = CreateVertex(m_centerPoint, Color.white);
		float _angle = 0.0f;
		for (int i = 0 ; i < m_segements ; ++i)
		{
			// Each segment covers 360 / m_segements degrees, e.g. 18 degrees for 20 segments; with
			// zero segments the loop body never runs and the mesh stays empty.
			float _nextAngle = _angle + 360.0f / m_segements;
			_stream.Add(_center);
			_stream.Add(CreateVertex(new Vector3(Mathf.Cos(_angle * Mathf.Deg2Rad) * m_radius, Mathf.Sin(_angle * Mathf.Deg2Rad) * m_radius, 0.0f) + m_centerPoint, Color.white));
			_stream.Add(CreateVertex(new Vector3(Mathf.Cos(_nextAngle * Mathf.Deg2Rad) * m_radius, Mathf.Sin(_nextAngle * Mathf.Deg2Rad) * m_radius, 0.0f) + m_centerPoint, Color.white));
			_angle = _nextAngle;
			p_vh.AddTriangle(0, _stream.Count - 1, _stream.Count - 2);
		}
		p_vh.AddUIVertexTriangleStream(_stream);
	}

	/// <summary>
	/// Each of p_count steps flips the colour and waits p_time / p_count seconds: with p_count 4
	/// and p_time 1 the quad shows p_color, original, p_color, original, 0.25 s apart, then
	/// ResetSelf restores it. An index outside quads throws before the null check can help.
	/// </summary>
	public IEnumerator Flash(int p_idx , int p_count , float p_time , Color p_color)
	{
		if (quads[p_idx] == null)
		{
			Debuger.Log("p_idx : " + p_idx);
			yield break;
		}

		int _count = p_count;

		m_flashLineIdx = p_idx;
		while(_count > 0)
		{
			if (quads[p_idx].useGradient)
			{
				quads[p_idx].gradientColor[0] = quads[p_idx].gradientColor[0] == p_color ? quads[p_idx].originalColor[0] : p_color;
				quads[p_idx].gradientColor[1] = quads[p_idx].gradientColor[1] == p_color ? quads[p_idx].originalColor[1] : p_color;
			}
			else
			{
				quads[p_idx].texColor = quads[p_idx].texColor == p_color ? quads[p_idx].originalColor[0] : p_color;
			}

			cpo();
			yield return new WaitForSeconds(p_time / p_count);
			_count--;
		}

		ResetSelf(m_flashLineIdx);
		yield return null;
	}
	
	public void ResetSelf(int p_flashLineIdx)
	{
		if (p_flashLineIdx == -1)
		{
			Debuger.Log("p_flashLineIdx = -1");
			return;
		}
		if (!quads[p_flashLineIdx].useGradient)
		{
			quads[p_flashLineIdx].texColor = quads[p_flashLineIdx].originalColor[0];
		}
		else
		{
			quads[p_flashLineIdx].gradientColor[0] = quads[p_flashLineIdx].originalColor[0];
			quads[p_flashLineIdx].gradientColor[1] = quads[p_flashLineIdx].originalColor[1];
		}
		OnEnable();
	}

	/// <summary>
	/// Waits a frame, then restores the colours of every quad; a gradient quad needs at least two
	/// originalColor entries.
	/// </summary>
	public IEnumerator ResetAll()
	{
		yield return null;
		for(int i = 0 ; i < quads.Count ; ++i)
		{
			if (!quads[i].useGradient)
			{
				quads[i].texColor = quads[i].originalColor[0];
			}
			else
			{
				quads[i].gradientColor[0] = quads[i].originalColor[0];
				quads[i].gradientColor[1] = quads[i].originalColor[1];
			}
		}
		cpo();
	}

	/// <summary>
	/// HACK:偷渡self-override
	/// </summary>
	void cpo()
	{
		OnEnable();
	}

}
