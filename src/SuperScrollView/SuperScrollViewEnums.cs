/*
 * Enums for a scroll view: item corner anchoring, arrange direction, pull-to-load tip status,
 * message kinds and snap progress.
 */
namespace SuperScrollView
{
    public enum ItemCornerEnum
    {
        LeftBottom,
        LeftTop,
        RightTop,
        RightBottom,
    }

    public enum ListItemArrangeType
    {
        TopToBottom,
        BottomToTop,
        LeftToRight,
        RightToLeft,
    }

    internal enum LoadingTipStatus
    {
        None,
        WaitRelease,
        WaitLoad,
        Loaded,
    }

    public enum MsgTypeEnum
    {
        Str,
        Picture,
        /// <summary>
        /// Count comes after the two message kinds, so its value is 2.
        /// </summary>
        Count,
    }

    public enum SnapStatus
    {
        NoTargetSet,
        TargetHasSet,
        SnapMoving,
        SnapMoveFinish,
    }
}
