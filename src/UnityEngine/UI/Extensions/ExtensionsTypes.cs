/*
 * Enums and contracts for UI extension controls: autocomplete search strategy, gradient direction
 * and scope, box-selectable items, scroll-snap paging, navigation mode and line resolution.
 */
namespace UnityEngine.UI.Extensions
{
    public enum AutoCompleteSearchType
    {
        ArraySort,
        Linq,
    }

    public enum GradientDir
    {
        Vertical,
        Horizontal,
        DiagonalLeftToRight,
        DiagonalRightToLeft,
    }

    public enum GradientMode
    {
        Global,
        Local,
    }

    public interface IBoxSelectable
    {
        /// <summary>
        /// Two separate flags, so an item can be preselected without being selected.
        /// </summary>
        bool selected { get; set; }
        bool preSelected { get; set; }
        Transform transform { get; }
    }

    /// <summary>
    /// Pages are changed through ChangePage and read back through CurrentPage.
    /// </summary>
    internal interface IScrollSnap
    {
        void ChangePage(int page);
        void SetLerp(bool value);
        int CurrentPage();
        void StartScreenChange();
    }

    public enum NavigationMode
    {
        Auto,
        Manual,
    }

    public enum ResolutionMode
    {
        None,
        PerSegment,
        PerLine,
    }
}

namespace UnityEngine.UI.Extensions.ColorPicker
{
    /// <summary>
    /// Covers the four RGBA channels and the three HSV components.
    /// </summary>
    public enum ColorValues
    {
        R,
        G,
        B,
        A,
        Hue,
        Saturation,
        Value,
    }
}
