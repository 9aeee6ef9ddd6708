/*
 * Holds serialized position and scale presets for four aspect ratios, 4:3, 16:9, 16:10 and 2:1,
 * and each preset defaults to the origin and unit scale.
 */
using DG.Tweening;
using UnityEngine;

public class ResolutionFitter : MonoBehaviour
{
    [System.Serializable]
    private class csResolutionFitData
    {
        [SerializeField] private Vector3 m_Position = Vector3.zero;
        [SerializeField] private Vector3 m_Scale = Vector3.one;

        /// <summary>
        /// Read-only access, so these values can be set only through the Inspector.
        /// </summary>
        public Vector3 Position { get { return m_Position; } }
        public Vector3 Scale { get { return m_Scale; } }
    }

    [SerializeField] private csResolutionFitData m_4x3;
    [SerializeField] private csResolutionFitData m_16x9;
    [SerializeField] private csResolutionFitData m_16x10;
    [SerializeField] private csResolutionFitData m_2x1;

    private void Awake()
    {
    }
}
