// Stand-in for UnityEngine's Renderer, MeshRenderer, SkinnedMeshRenderer and LineRenderer (the Unity engine can't be
// had here): materials and line points are kept; nothing is drawn. A blank renderer carries two blank materials,
// enough for the callers that index them.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [NonSerialized] Material[] m_materials = { new Material(), new Material() };
        public bool enabled { get; set; } = true;
        public Material[] materials { get => m_materials; set => m_materials = value; }
        public Material material { get => m_materials.Length > 0 ? m_materials[0] : null; set => m_materials = new[] { value }; }
        public Material sharedMaterial => material;
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_points = Array.Empty<Vector3>();
        public AnimationCurve widthCurve { get; set; }
        public int positionCount { get => m_points.Length; set => Array.Resize(ref m_points, value); }
        public Vector3 GetPosition(int index) => index >= 0 && index < m_points.Length ? m_points[index] : Vector3.zero;
        public void SetPositions(Vector3[] positions) => Array.Copy(positions, m_points, Math.Min(positions.Length, m_points.Length));
    }
}
