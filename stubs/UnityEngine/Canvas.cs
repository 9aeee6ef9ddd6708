// Stand-in for UnityEngine's Canvas and CanvasGroup (the Unity engine can't be had here): the settings the game
// sets and reads; nothing is drawn.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        [SerializeField] Camera m_Camera;
        public Camera worldCamera { get => m_Camera; set => m_Camera = value; }
        public float planeDistance { get; set; } = 100f;
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
    }
}
