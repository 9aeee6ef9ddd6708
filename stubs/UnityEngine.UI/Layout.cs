// Stand-in for UnityEngine.UI's layout (the Unity engine can't be had here): ILayoutElement, the layout groups,
// ContentSizeFitter, LayoutElement, LayoutRebuilder and LayoutUtility. Nothing is laid out: they keep the values
// the game sets and reads, and the layout sizes come from the elements' own figures.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        float minWidth { get; }
        float preferredWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        int layoutPriority { get; }
    }

    public class LayoutElement : UIBehaviour, ILayoutElement
    {
        public virtual float minWidth { get; set; } = -1;
        public virtual float preferredWidth { get; set; } = -1;
        public virtual float minHeight { get; set; } = -1;
        public virtual float preferredHeight { get; set; } = -1;
        public virtual int layoutPriority => 1;
    }

    public abstract class LayoutGroup : UIBehaviour, ILayoutElement
    {
        public RectOffset padding { get; set; } = new RectOffset();
        /// <summary>
        /// Only the padding counts in this stub, while Unity's layout groups add their children's
        /// sizes.
        /// </summary>
        public virtual float minWidth => padding.horizontal;
        public virtual float preferredWidth => minWidth;
        public virtual float minHeight => padding.vertical;
        public virtual float preferredHeight => minHeight;
        public virtual int layoutPriority => 0;
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void SetLayoutHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual void SetLayoutVertical() { }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        // Padding plus the active children's minimum heights and the spacing between them.
        public override float minHeight
        {
            get
            {
                float h = padding.vertical;
                int n = 0;
                foreach (Transform c in transform)
                    if (c.gameObject.activeInHierarchy && c is RectTransform r) { h += LayoutUtility.GetMinHeight(r); n++; }
                return n > 1 ? h + spacing * (n - 1) : h;
            }
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
    }

    public class ContentSizeFitter : UIBehaviour
    {
        /// <summary>
        /// Empty in this stub, whereas Unity's fitter resizes the RectTransform to its min or
        /// preferred size, so here the rect keeps whatever size it was given.
        /// </summary>
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
    }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Does nothing in this stub, while Unity recalculates and applies the layout under the
        /// root at once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }

    public static class LayoutUtility
    {
        // The figure of the enabled element with the highest priority (negative figures don't count), as the engine does.
        static float Get(RectTransform rect, System.Func<ILayoutElement, float> property)
        {
            float v = 0;
            int priority = int.MinValue;
            foreach (var e in rect.GetComponents<ILayoutElement>())
            {
                if (e is Behaviour b && !b.isActiveAndEnabled) continue;
                float x = property(e);
                if (x < 0) continue;
                if (e.layoutPriority > priority) { priority = e.layoutPriority; v = x; }
                else if (e.layoutPriority == priority && x > v) v = x;
            }
            return v;
        }

        public static float GetMinHeight(RectTransform rect) => Get(rect, e => e.minHeight);
        public static float GetPreferredWidth(RectTransform rect) => System.Math.Max(Get(rect, e => e.minWidth), Get(rect, e => e.preferredWidth));
        public static float GetPreferredHeight(RectTransform rect) => System.Math.Max(Get(rect, e => e.minHeight), Get(rect, e => e.preferredHeight));
    }
}
